/*
 * Collects a user name and a start and end year and month, then passes them to Feiyong3List.aspx.
 * On the first request, the four drop-downs are filled from the distinct years and months in
 * qp_crm_FenxiMonth and preset to the current month. The button posts back only if the client
 * check allows it, and then redirects with every selection in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Feiyong
{
    public class Feiyong3 : System.Web.UI.Page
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

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The binding helper is created on each request, before the session check, and wraps
            // the page's Db instance.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    FqRealname.Attributes.Add("readonly", "readonly");
                    string aSql = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, aSql, "ProYear", "ProYear");

                    string bSql = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, bSql, "ProMonth", "ProMonth");


                    string cSql = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, cSql, "ProYear", "ProYear");

                    string dSql = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, dSql, "ProMonth", "ProMonth");

                    // Returning check_form()'s result means that a false result cancels the click
                    // before any postback.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
                    // The month is written without padding (March becomes "3"). The preset
                    // therefore needs list values in that same form. Setting SelectedValue to a
                    // value that is not in a filled list throws.
                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The list page gets the range and the user only from this query string, as separate
            // year and month values.
            Response.Redirect("Feiyong3List.aspx?UserId=" + FqUsername.Text + "0&SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
