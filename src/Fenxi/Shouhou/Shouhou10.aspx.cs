/*
 * Offers a start and end year/month picker built from the distinct ProYear and ProMonth values of
 * qp_crm_FenxiMonth and hands the choice to Shouhou10List.aspx. On the first request Page_Load
 * fills the four lists and preselects the current year and month where those values exist.
 * Button2_Click then redirects with the four selected values in the query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace mivetia.Fenxi.Shouhou
{
    public class Shouhou10 :  System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList SYear;
        protected DropDownList SMonth;
        protected DropDownList EYear;
        protected DropDownList EMonth;
        protected Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the session check because the list binds below need it.
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing session username triggers an alert script and Response.End, so nothing is
            // bound.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();

            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sql1 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, sql1, "ProYear", "ProYear");
                    string sql2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, sql2, "ProMonth", "ProMonth");


                    string sql3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, sql3, "ProYear", "ProYear");
                    string sql4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, sql4, "ProMonth", "ProMonth");

                    // The client check_form() result decides whether the postback happens; when it
                    // returns false, Button2_Click does not run.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";

                    // Setting SelectedValue to a value not in the list would throw, so each guess
                    // is applied only when FindByValue finds it; the month is compared as e.g.
                    // "3", not "03".
                    if (SYear.Items.FindByValue(DateTime.Now.Year.ToString()) != null) SYear.SelectedValue = DateTime.Now.Year.ToString();

                    if (SMonth.Items.FindByValue(DateTime.Now.Month.ToString()) != null) SMonth.SelectedValue = DateTime.Now.Month.ToString();

                    if (EYear.Items.FindByValue(DateTime.Now.Year.ToString()) != null) EYear.SelectedValue = DateTime.Now.Year.ToString();

                    if (EMonth.Items.FindByValue(DateTime.Now.Month.ToString()) != null) EMonth.SelectedValue = DateTime.Now.Month.ToString();
 
 
                }

            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The redirect ends this request and passes the selections as SYear, SMonth, EYear and
            // EMonth.
            Response.Redirect("Shouhou10List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }

    }
}
