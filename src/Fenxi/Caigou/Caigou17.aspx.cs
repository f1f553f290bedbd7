/*
 * Lets a signed-in user choose a person and a start and end year and month, then forwards them to
 * Caigou17List.aspx in the query string. Page_Load fills the period lists from qp_crm_FenxiMonth
 * only on the first load and defaults both ends to the current month. Button2_Click builds the
 * redirect from the user-name text box and the four list selections.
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

namespace mivetia.Fenxi.Caigou
{
    public class Caigou17 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox FqRealname;
        protected DropDownList SYear;
        protected DropDownList SMonth;
        protected DropDownList EYear;
        protected DropDownList EMonth;
        protected Button Button2;
        protected TextBox FqUsername;

        private Db List = new Db();
        //定义绑定控件类
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //初始化绑定控件类
            list = new BindDrowDownList(List);
            // With no username in the session, a script alerts that the login timed out and moves
            // the parent window to the main page. Response.End then ends the request before any
            // binding.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // The readonly attribute keeps the user from typing into the displayed name
                    // box directly.
                    this.FqRealname.Attributes.Add("readonly", "readonly");
                    string sql1 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    this.list.Bind_DropDownList_nothing(SYear, sql1, "ProYear", "ProYear");
                    String sql2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    this.list.Bind_DropDownList_nothing(SMonth, sql2, "ProMonth", "ProMonth");

                    string sql3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    this.list.Bind_DropDownList_nothing(EYear, sql3, "ProYear", "ProYear");
                    String sql4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    this.list.Bind_DropDownList_nothing(EMonth, sql4, "ProMonth", "ProMonth");

                    // A false return from check_form cancels the postback, so the redirect only
                    // happens after the client-side check passes.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";


                    // Current year and month are selected as plain numbers, e.g. March as 3. The
                    // bound lists must contain these exact strings, or setting SelectedValue
                    // throws.
                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();



                }
            }
        }


        protected void Button2_Click(object sender, EventArgs e)
        {
            // UserId is the FqUsername text followed by a literal 0, so an entry abc is sent as
            // abc0. The four period selections follow as separate parameters.
            Response.Redirect("Caigou17List.aspx?UserId=" + FqUsername.Text + "0&SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
