/*
 * Records a new gift issue and lowers that gift's stock. On first load the gift dropdown is filled
 * with each gift's name and current stock, and a second dropdown with user real names. On submit
 * the chosen quantity is checked against the stock before the insert and the stock update run.
 * Both statements use the session's user and real name and today's date, then a log entry is
 * written and the browser returns to the list page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace mivetia.ShiChang.LiPin
{
    public class LiPinLy_add : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList YinShuaID;
        protected System.Web.UI.WebControls.TextBox LingYong;
        protected System.Web.UI.WebControls.DropDownList normalcontent;
        protected System.Web.UI.WebControls.TextBox Shijian;
        protected System.Web.UI.WebControls.TextBox Shuliang;
        protected System.Web.UI.WebControls.TextBox Yongyu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        //申明绑定类型参数
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// The binder must be built before BindDroList or the real-name binding uses it; an expired
        /// session stops the request here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            string sql;
            //是否登录过
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                //绑定下拉列表
                this.BindDroList();
                //绑定控件属性
                this.BindAttribute();
                sql = "select realname from qp_crm_Username where  1=1";
                list.Bind_DropDownList_kong(normalcontent, sql, "realname", "realname");
            }
        }
        public void BindDroList()
        {
            // Text shows the gift name with its stock to two decimals, e.g. stock 10 gives
            // "Name(10.00)", while the value stays the gift id.
            string sql = "select id,Mingcheng+'('+CONVERT(VARCHAR(20),CONVERT(DECIMAL(38,2),Kucun)) +')' as aaa from qp_crm_LiPin";
            list.Bind_DropDownList_kong(YinShuaID, sql, "id", "aaa");
        }
        public void BindAttribute()
        {
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        /// <summary>
        /// Compares the stock with the requested quantity; e.g. stock 10 and quantity 12 gives -2
        /// and the alert, quantity 4 passes and stock later becomes 6.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql1 = "select Kucun from qp_crm_LiPin where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            SqlDataReader dr = List.GetList(sql1);
            if (dr != null)
            {
                if (dr.Read())
                {
                    // A non-numeric quantity makes decimal.Parse throw, so nothing is written.
                    if (decimal.Parse(dr["Kucun"].ToString()) - decimal.Parse(Shuliang.Text) < 0)
                    {
                        Response.Write("<script language=javascript>alert('提交失败，领用数量(" + Shuliang.Text + ")>已有库存(" + dr["Kucun"].ToString() + ")!');</script>");
                        return;
                    }
                }
            }
            // Reached only when the stock check passes, since the failing branch returns first.
            if (dr != null)
            {
                dr.Close();
            }
            // Nowtimes is today's short date from the server clock, while Shijian comes from the
            // readonly date box.
            string sql = "insert into qp_crm_LiPinLy  (Username,Realname,Nowtimes,YinShuaID,LingYong,Shijian,Shuliang,Yongyu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(YinShuaID.SelectedValue) + "','" + List.GetFormatStr(LingYong.Text) + "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Yongyu.Text) + "')";
            List.ExeSql(sql);
            // Stock is lowered only after the insert, by the same quantity text that was checked
            // above.
            string sql2 = "Update qp_crm_LiPin  Set KuCun=KuCun-'" + List.GetFormatStr(Shuliang.Text) + "' where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            List.ExeSql(sql2);
            List.InsertLog("新增礼品领用记录[" + YinShuaID.SelectedItem.Text + "]", "礼品领用记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='LiPinLy.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPinLy.aspx");
        }
    }
}
