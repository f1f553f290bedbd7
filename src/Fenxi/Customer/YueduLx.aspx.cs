/*
 * Offers a start and end year and month, each picked from the distinct ProYear and ProMonth values
 * in qp_crm_FenxiMonth. On submit it redirects to YueduLxList.aspx with the four selections in the
 * query string. Requests without a session username get a timeout alert and the response ends.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.Fenxi.Customer
{
    public class YueduLx : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList SYear;
        protected DropDownList SMonth;
        protected DropDownList EYear;
        protected DropDownList EMonth;
        protected Button Button2;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
             list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    
                    string Sql1 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, Sql1, "ProYear", "ProYear");

                    string Sql2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, Sql2, "ProMonth", "ProMonth");

                    string Sql3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, Sql3, "ProYear", "ProYear");

                    string Sql4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, Sql4, "ProMonth", "ProMonth");


                    // The value returned by check_form decides whether the submit postback goes
                    // ahead.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";

                    // Defaults all four lists to the current year and month.
                    // DateTime.Month.ToString() has no leading zero, so March selects "3". Setting
                    // SelectedValue to a value missing from a bound list throws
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
            // Only the four selected values are passed on; the range itself is checked only by
            // check_form in the browser.
            Response.Redirect("YueduLxList.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
