/*
 * Adds a qp_crm_Fapiao record from a form. On the first request Page_Load calls BindAttribute,
 * which makes CgName and Riqi read-only and hooks chknull and showwait to the two buttons.
 * Page_Load then fills Leixing from qp_crm_DataFile rows of type 19. Button1_Click inserts one row
 * from the session user, today's date and the form fields, logs it and returns to Fapiao.aspx.
 * Button2_Click goes back to Fapiao.aspx without saving.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.Fapiao
{
    public partial class Fapiao_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null) //用户未登录
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End ends the request, so neither button handler runs for a session with
                // no username.
                Response.End();
            }
            else                               //用户已登录
            {
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    string sql3 = "select * from qp_crm_DataFile where type=19 and ifdel=0";
                    // Leixing uses id as the value and Name as the text; it is bound only on the
                    // first request, and view state keeps its items on postback.
                    list.Bind_DropDownList_kong(Leixing, sql3, "id", "Name");
                }
            }
        }
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        /// <summary>
        /// Qici is a drop-down whose Text goes into the insert; for a ListControl, Text returns the
        /// selected value. Huikuan comes from a radio list's selected value.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //插入
            string sql = "insert into qp_crm_Fapiao (Username,Realname,NowTimes,CgId,"
                + "Neirong,Leixing,Jine,Haoma,Riqi,Qici,JingShouren,Huikuan,Beizhu) values ('"
                 + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString()
                 + "','" + List.GetFormatStr(CgId.Text)
                 + "','" + List.GetFormatStr(Neirong.Text)
                 + "','" + List.GetFormatStr(Leixing.SelectedValue)
                 + "','" + List.GetFormatStr(Jine.Text)
                 + "','" + List.GetFormatStr(Haoma.Text)
                 + "','" + List.GetFormatStr(Riqi.Text)
                 + "','" + List.GetFormatStr(Qici.Text)
                 + "','" + List.GetFormatStr(JingShouren.Text)
                 + "','" + List.GetFormatStr(Huikuan.SelectedValue)
                 + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql);
            List.InsertLog("新增付款发票", "付款发票");
            // After the alert the browser is sent to Fapiao.aspx, the same page Button2_Click
            // redirects to.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Fapiao.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirects without touching the form, so nothing entered is saved.
            Response.Redirect("Fapiao.aspx");
        }
    }
}
