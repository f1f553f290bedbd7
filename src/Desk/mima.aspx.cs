/*
 * Lets a logged-in user change their own password. Page_Load sends a request with no session
 * "username" back to /main_d.aspx. Otherwise, on first load, it shows that name in a read-only box
 * and wires the button to the client-side chknull check. Button1_Click hashes the old and new
 * passwords with MD5 and looks for a qp_crm_username row matching the session user and the old
 * hash. On a match it stores the new hash, logs the change and reloads the page; otherwise it
 * shows an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Desk
{
    public partial class mima : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End ends the response right after the alert script, so no page markup
                // is sent for an expired session.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    Username.Text = Session["username"].ToString();
                    BindAttribute();
                }
            }
        }

        /// <summary>
        /// 设置控件的属性
        /// </summary>
        public void BindAttribute()
        {
            //==============密码安全控件属性start=============
            Username.Attributes.Add("readonly", "readonly");
            // Because onclick returns chknull's result, the browser cancels the postback whenever
            // that function returns false.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            //==============密码安全控件属性end=============
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                // The session is checked again because it can expire between showing the page and
                // the click; nothing is changed in that case.
                return;
            }
            string CurrentUsername = Session["username"].ToString();
            // HashPasswordForStoringInConfigFile returns the digest as an uppercase hex string, so
            // stored passwords must be in that same form for the lookup to match.
            string OldPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Password.Text, "MD5");   //输入原始密码
            string NewPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(NewPassword.Text, "MD5");
            string Sqlpassword = "select * from qp_crm_username where Username='" + List.GetFormatStr(CurrentUsername) + "' and Password='" + OldPassword + "'";
            SqlDataReader stdr = List.GetList(Sqlpassword);
            if (stdr != null && stdr.Read())
            {
                // The update repeats the old-hash condition, so it only touches the row the select
                // just found.
                string UpdatePassword = "Update qp_crm_username Set Password='" + NewPwd + "' where Username='" + List.GetFormatStr(CurrentUsername) + "' and Password='" + OldPassword + "'";
                List.ExeSql(UpdatePassword);
                List.InsertLog("修改密码", "修改密码");
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='mima.aspx'</script>");

            }
            else
            {
                Response.Write("<script>alert('旧密码输入错误！')</Script>");
                return;
            }
            if (stdr != null)
            {
                stdr.Close();
            }
        }
    }
}
