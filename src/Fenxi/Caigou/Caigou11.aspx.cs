/*
 * Lets a logged-in user pick a start and end year and month, then sends the choices to
 * Caigou11List.aspx in the query string. Page_Load checks the session first. On the first request
 * only, it fills the four drop-downs with distinct years and months from qp_crm_FenxiMonth and
 * preselects the current month. Button2_Click builds the redirect from the control values posted
 * back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.Fenxi.Caigou
{
    public class Caigou11 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox FqRealname;
        protected System.Web.UI.WebControls.DropDownList SYear;
        protected System.Web.UI.WebControls.DropDownList SMonth;
        protected System.Web.UI.WebControls.DropDownList EYear;
        protected System.Web.UI.WebControls.DropDownList EMonth;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox FqUsername;

        /// <summary>
        /// Database helper handed to the drop-down binder, which is created on each request in
        /// Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user name, a script alert is written, the parent window is sent to
            // /main_d.aspx, and the response ends before any binding.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            if (!Page.IsPostBack)
            {
                FqRealname.Attributes.Add("readonly", "readonly");
                //开始年
                string zd_sql = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                this.list.Bind_DropDownList_nothing(this.SYear, zd_sql, "ProYear", "ProYear");
                //开始月
                string zd_sql1 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                this.list.Bind_DropDownList_nothing(this.SMonth, zd_sql1, "ProMonth", "ProMonth");
                //结束年
                string endYear = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                this.list.Bind_DropDownList_nothing(this.EYear, endYear, "ProYear", "ProYear");
                //结束月
                string endMonth = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                this.list.Bind_DropDownList_nothing(this.EMonth, endMonth, "ProMonth", "ProMonth");

                // A false result from the client check_form function cancels the submit, so
                // Button2_Click runs only when that check passes.
                Button2.Attributes["onclick"] = "javascript:return check_form();";

                SYear.SelectedValue = System.DateTime.Now.Year.ToString();
                // Months are matched as text, so March becomes "3" and matches an item stored as
                // "3", not "03".
                SMonth.SelectedValue = System.DateTime.Now.Month.ToString();

                EYear.SelectedValue = System.DateTime.Now.Year.ToString();
                EMonth.SelectedValue = System.DateTime.Now.Month.ToString();

            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The literal "0" is written straight after the user name text, so user "abc" gives
            // UserId=abc0.
            Response.Redirect("Caigou11List.aspx?UserId=" + FqUsername.Text + "0&SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
