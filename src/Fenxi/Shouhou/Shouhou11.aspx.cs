/*
 * Offers a year and month range for a report: the first load fills start and end year and month
 * lists from the distinct values of qp_crm_FenxiMonth and preselects the current year and month.
 * The button's postback then redirects to Shouhou11List.aspx carrying the four choices.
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

namespace mivetia.Fenxi.Shouhou
{
    public class Shouhou11 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList SYear;
        protected DropDownList SMonth;
        protected DropDownList EYear;
        protected DropDownList EMonth;
        protected Button Button2;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            string sql, sql11, sql21, sql22;
            // A missing session username gets a script alert that moves the parent window to
            // /main_d.aspx, and Response.End stops the request so nothing is bound.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                sql = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SYear, sql, "ProYear", "ProYear");
                sql11 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SMonth, sql11, "ProMonth", "ProMonth");
                sql21 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EYear, sql21, "ProYear", "ProYear");
                sql22 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EMonth, sql22, "ProMonth", "ProMonth");
                Button2.Attributes["onclick"] = "javascript:return check_form();";

                // FindByValue guards each choice, since setting SelectedValue to an absent value
                // throws. Month.ToString() has no leading zero, so March gives "3" and is
                // preselected only if ProMonth holds 3 rather than 03.
                if (SYear.Items.FindByValue(System.DateTime.Now.Year.ToString()) != null) SYear.SelectedValue = System.DateTime.Now.Year.ToString();
                if (SMonth.Items.FindByValue(System.DateTime.Now.Month.ToString()) != null) SMonth.SelectedValue = System.DateTime.Now.Month.ToString();
                if (EYear.Items.FindByValue(System.DateTime.Now.Year.ToString()) != null) EYear.SelectedValue = System.DateTime.Now.Year.ToString();
                if (EMonth.Items.FindByValue(System.DateTime.Now.Month.ToString()) != null) EMonth.SelectedValue = System.DateTime.Now.Month.ToString();
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Runs only if check_form returns true on the client. The lists were bound on the
            // first load only, so the posted selections come back through view state.
            Response.Redirect("Shouhou11List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }

    }
}
