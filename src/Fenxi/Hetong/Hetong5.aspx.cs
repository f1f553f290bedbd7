/*
 * Lets the user pick a start year and month and an end year and month, then sends them as
 * query-string values to Hetong5List.aspx. On the first request of a logged-in session, it fills
 * the four drop-downs from the distinct ProYear and ProMonth values in qp_crm_FenxiMonth and
 * preselects the current year and month. The button's postback then performs the redirect.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq;



namespace mivetia.Fenxi.Hetong
{
    public class Hetong5 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList SYear;
        protected System.Web.UI.WebControls.DropDownList SMonth;
        protected System.Web.UI.WebControls.DropDownList EYear;
        protected System.Web.UI.WebControls.DropDownList EMonth;
        protected System.Web.UI.WebControls.Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a username in session, the page writes a script that alerts and sends the
            // parent window to /main_d.aspx. Response.End then stops the request, so no binding or
            // click handling runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Filling and preselecting only on the first load keeps the user's choices when
                // the form posts back.
                if (!this.Page.IsPostBack)
                {
                    string Sql1;
                    Sql1 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, Sql1, "ProYear", "ProYear");

                    string Sql2;
                    Sql2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, Sql2, "ProMonth", "ProMonth");

                    string Sql3;
                    Sql3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, Sql3, "ProYear", "ProYear");

                    string Sql4;
                    Sql4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, Sql4, "ProMonth", "ProMonth");


                    // The client-side check_form runs first, and a false return cancels the
                    // postback.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
                    // Preselection compares plain text, so the stored values must match it
                    // exactly: March gives "3", not "03".
                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                   
                }
            }

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // SYear and SMonth mark the start of the range and EYear and EMonth the end, passed on
            // exactly as they were selected.
            Response.Redirect("Hetong5List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
