/*
 * Checks the login form against qp_crm_username. On success it fills the session values the other
 * pages read, such as username and perstr, logs the login and goes to the main page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia
{
    /// <summary>
    /// 登陆页：验证用户名和密码，写入会话后进入主界面
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                Button1.Attributes["onclick"] = "javascript:return chknull();";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The username is trimmed, but the password is used exactly as typed.
            if (Username.Text.Trim() == "" || Password.Text == "")
            {
                Response.Write("<script language=javascript>alert('用户名和密码不能为空！');</script>");
                return;
            }
            // The typed password is hashed as MD5 text, and the WHERE clause compares that hash
            // with the stored Password column.
            string mima = FormsAuthentication.HashPasswordForStoringInConfigFile(Password.Text, "MD5");
            using (SqlDataReader dr = List.GetList("select Username,Realname,Iflogin,PostId,UnitId,ResponId,ResponQx from qp_crm_username where Username=@username and Password=@password", "@username", Username.Text.Trim(), "@password", mima))
            {
                if (!dr.Read())
                {
                    Response.Write("<script language=javascript>alert('用户名或密码错误！');</script>");
                    return;
                }
                // A matching account also needs Iflogin equal to "1". Any other value, including
                // NULL, is refused.
                if (dr["Iflogin"].ToString() != "1")
                {
                    Response.Write("<script language=javascript>alert('此用户不允许登陆！');</script>");
                    return;
                }
                Session["username"] = dr["Username"].ToString();
                Session["realname"] = dr["Realname"].ToString();
                Session["PostId"] = dr["PostId"];
                Session["UnitId"] = dr["UnitId"];
                Session["ResponId"] = dr["ResponId"];
                // perstr holds ResponQx, the string the list pages pass to QuanXianVis.
                Session["perstr"] = dr["ResponQx"].ToString();
            }
            // The reader is disposed before the log entry and the redirect.
            List.InsertLog("登陆系统", "登陆系统");
            Response.Redirect("/main.aspx");
        }
    }
}
