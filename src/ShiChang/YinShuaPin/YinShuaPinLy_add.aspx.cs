/*
 * Records that a user has taken some of a printed item out of stock. The first load fills the item
 * list, which shows each item's current stock, and the list of people. Button1_Click reads the
 * item's stock and stops with an alert when the requested quantity is larger. Otherwise it inserts
 * the issue record, takes the quantity off the item's stock and returns to the list page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace mivetia.ShiChang.YinShuaPin
{
    public partial class YinShuaPinLy_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            //*************判断登陆超时*************
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {
                //绑定下拉框
                BindDroList();
                //绑定属性
                BindAttribute();
                string Sql;
                //领用人下拉框
                Sql = "select realname from qp_crm_Username where  1=1";
                // The list of people uses realname as both value and text, and the query puts no
                // condition on the rows ("1=1").
                list.Bind_DropDownList_kong(normalcontent, Sql, "realname", "realname");

            }
        }

        public void BindDroList()
        {
            // //物品名称
            string Sql = "select id,Mingcheng+'('+CONVERT(VARCHAR(20),CONVERT(DECIMAL(38,2),Kucun)) +')' as aaa from qp_crm_YinShuaPin";
            list.Bind_DropDownList_kong(YinShuaID, Sql, "id", "aaa");
            

        }

        //绑定属性
        public void BindAttribute()
        {
            // Set as an HTML attribute, so the posted date still reaches Shijian.Text at submit.
            Shijian.Attributes.Add("readonly", "readonly");//使文本框只读

            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }





        protected void Button1_Click(object sender, EventArgs e)
        {

            string SqlInsert;
            string SqlKuCun;
            //*************添加到数据库***************
            //添加到数据库

            string Sql = "select Kucun from qp_crm_YinShuaPin where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";

            SqlDataReader dr = List.GetList(Sql);
            if (dr != null && dr.Read())
            {
                // Example: with 10 in stock, a request for 12 gives -2 and is refused, while a
                // request for 10 gives 0 and is allowed. A non-numeric Shuliang makes
                // decimal.Parse throw here.
                if (decimal.Parse(dr["Kucun"].ToString()) - decimal.Parse(Shuliang.Text) < 0)
                {
                    Response.Write("<script language=javascript>alert('提交失败，领用数量(" + Shuliang.Text + ")>已有库存(" + dr["Kucun"].ToString() + ")!');</script>");
                    // The reader is closed before the early return, because the cleanup below is
                    // skipped on this path.
                    dr.Close();
                    return;
                }

            }
            // When no row matches the selected id, the stock check is skipped and the insert still
            // runs.
            if (dr != null)
            {
                dr.Close();
            }

            // Nowtimes is the server's short date as text, and Shijian is the date posted from the
            // read-only box.
            SqlInsert = "insert into qp_crm_YinShuaPinLy  (Username,Realname,Nowtimes,YinShuaID,LingYong,Shijian,Shuliang,Yongyu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" +
                "" + List.GetFormatStr(YinShuaID.SelectedValue) + "','" + List.GetFormatStr(LingYong.Text) + "','" +
                "" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" +
                "" + List.GetFormatStr(Yongyu.Text) + "')";
            List.ExeSql(SqlInsert);

            //修改宣传品库存
            decimal lingYongShu;
            // If parsing fails, lingYongShu stays 0 and the stock is left as it is.
            decimal.TryParse(Shuliang.Text, out lingYongShu);
            // InvariantCulture always writes a dot as the decimal separator, so a value like 2.5
            // stays a valid SQL number under any server culture.
            SqlKuCun = "Update qp_crm_YinShuaPin  Set KuCun=KuCun-" + lingYongShu.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            List.ExeSql(SqlKuCun);

            // The log uses the text of the selected item, which includes the bracketed stock as it
            // was shown when the list was filled.
            List.InsertLog("新增印刷品领用记录[" + YinShuaID.SelectedItem.Text + "]", "印刷品领用记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='YinShuaPinLy.aspx'</script>");
        }

        /// <summary>
        /// Runs after the client function showwait returns true, then goes back to the issue list
        /// without saving.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPinLy.aspx");
        }
}
}
