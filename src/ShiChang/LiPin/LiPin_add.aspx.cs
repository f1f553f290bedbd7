/*
 * Adds one gift record. The first request wires client checks onto the two buttons, and
 * Button1_Click inserts the form values, together with the session user, real name and today's
 * date, into qp_crm_LiPin. It then logs the action and returns to LiPin.aspx through script;
 * Button2 just goes back to that list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.ShiChang.LiPin
{
    public class LiPin_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Mingcheng;
        protected TextBox DanJia;
        protected TextBox ShuLiang;
        protected TextBox Zongjia;
        protected TextBox Miaoshu;
        protected TextBox ChangShang;
        protected TextBox JieQiaRen;
        protected TextBox LianXi;
        protected Button Button1;
        protected Button Button2;

        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindAttribute();//绑定按钮属性
            }
        }
        public void BindAttribute()
        {
            // chknull runs before the save postback; a false return cancels it, so Button1_Click
            // only receives submissions the script allowed.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string Sql;
            // ShuLiang is written twice, into ShuLiang and Kucun, so a new gift starts with stock
            // equal to its quantity. Convert.ToString turns a missing session value into an empty
            // string, and Nowtimes gets only the date, in the server's short date format.
            Sql = "insert into qp_crm_LiPin  (Username,Realname,Nowtimes,Mingcheng,DanJia,ShuLiang,Kucun,Zongjia,Miaoshu,ChangShang,JieQiaRen,LianXi) values ('"
                + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(Mingcheng.Text) + "','" + List.GetFormatStr(DanJia.Text) + "','" + List.GetFormatStr(ShuLiang.Text) + "','"
                + List.GetFormatStr(ShuLiang.Text) + "','" + List.GetFormatStr(Zongjia.Text) + "','" + List.GetFormatStr(Miaoshu.Text) + "','" + List.GetFormatStr(ChangShang.Text) + "','" + List.GetFormatStr(JieQiaRen.Text) + "','" + List.GetFormatStr(LianXi.Text) + "')";
            List.ExeSql(Sql);
            List.InsertLog("新增礼品[" + Mingcheng.Text + "]", "礼品管理");
            // The alert and navigation are sent as script after the insert and the log entry, so
            // the browser shows the message before leaving for the list.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='LiPin.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPin.aspx");
        }
    }
}
