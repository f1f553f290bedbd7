/*
 * Lets a logged-in user pick a start and an end year and month, then forwards the choices to
 * Caigou16List.aspx in the query string. On the first request, Page_Load fills all four drop-down
 * lists from the distinct ProYear and ProMonth values of qp_crm_FenxiMonth and preselects the
 * current year and month. Button2_Click runs on the postback, reads the four selections and
 * redirects.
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
namespace mivetia.Fenxi.Caigou
{
    public class Caigou16 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList SYear;
        protected System.Web.UI.WebControls.DropDownList SMonth;
        protected System.Web.UI.WebControls.DropDownList EYear;
        protected System.Web.UI.WebControls.DropDownList EMonth;
        protected System.Web.UI.WebControls.Button Button2;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The binder is created on every request, before the session check, and is handed the
            // List database helper that it binds from.
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no username in session, a script sends the parent window to /main_d.aspx, and
            // Response.End stops the request so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                // Binding only on the first request stops the postback from Button2 from
                // overwriting the user's picks, which are restored from view state.
                if (!Page.IsPostBack)
                {
                    string Year = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(this.SYear, Year, "ProYear", "ProYear");
                    string month = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(this.SMonth, month, "ProMonth", "ProMonth");

                    string Year2 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(this.EYear, Year2, "ProYear", "ProYear");
                    string month2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(this.EMonth, month2, "ProMonth", "ProMonth");
                    // If check_form returns false, the postback is cancelled and Button2_Click
                    // never runs.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
                    // The month has no leading zero (March gives "3"), so it must match a ProMonth
                    // item exactly; setting a SelectedValue that no item has raises
                    // ArgumentOutOfRangeException.
                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Selections are appended as they are. For example, start month 3 and end month 5 give
            // SMonth=3 and EMonth=5 next to the two year values.
            Response.Redirect("Caigou16List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
    }
