/*
 * Lets a logged-in user pick a start and an end year and month from the periods stored in
 * qp_crm_FenxiMonth, then hands that range to Hetong20List.aspx in the query string. Page_Load
 * checks the session first. On the first non-postback request it fills the four drop-downs and
 * preselects the current year and month. The button click only redirects and reads nothing back
 * from the database.
 */
using System.Data.SqlClient;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FredCK.FCKeditorV2;
using ixvetro.Public;


namespace mivetia.Fenxi.Hetong
{
    public partial class Hetong20 : System.Web.UI.Page
    {
        /// <summary>
        /// The Db helper is created with each page instance and wrapped by BindDrowDownList in
        /// Page_Load, which is what binds the drop-downs.
        /// </summary>
        private Db List = new Db();
        private BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // With no "username" in the session, the script alerts and moves the parent window to
            // the main page, and Response.End stops the request so nothing is bound.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                // Start and end lists use identical DISTINCT queries, so both ends of the range
                // offer the same years and months.
                string sqlYear = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SYear, sqlYear, "ProYear", "ProYear");
                string sqlMonth = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SMonth, sqlMonth, "ProMonth", "ProMonth");
                string sqlEYear = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EYear, sqlEYear, "ProYear", "ProYear");
                string sqlEMonth = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EMonth, sqlEMonth, "ProMonth", "ProMonth");
                // The browser posts back only when check_form() returns true; a false return
                // cancels the click before Button2_Click runs.
                Button2.Attributes["onclick"] = "javascript:return check_form();";
                // Months come unpadded from DateTime, e.g. March gives "3", so the list values
                // must match that form for the current period to be preselected.
                SYear.SelectedValue = System.DateTime.Now.Year.ToString();
                SMonth.SelectedValue = System.DateTime.Now.Month.ToString();
                EYear.SelectedValue = System.DateTime.Now.Year.ToString();
                EMonth.SelectedValue = System.DateTime.Now.Month.ToString();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The selected values go out unchanged under the keys SYear, SMonth, EYear and EMonth;
            // nothing is validated on this page.
            Response.Redirect("Hetong20List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }

}
