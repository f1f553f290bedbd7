/*
 * Search form for a year and month range. On first load it fills start and end drop-downs with the
 * distinct years and months in qp_crm_FenxiMonth and selects the current month. On submit it
 * redirects to Hetong4List.aspx with SYear, SMonth, EYear and EMonth.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.Security.AntiXss;

namespace mivetia.Fenxi.Hetong
{
    public class Hetong4 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList SYear;
        protected DropDownList SMonth;
        protected DropDownList EYear;
        protected DropDownList EMonth;
        protected Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Created in Page_Load around the Db helper, so it is null until that has run.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing session username makes the page alert, send the parent window to
            // /main_d.aspx and stop.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Filled only on the first request; on postback the lists and their selections
                // come back from ViewState, so Button2_Click sees the user's choices.
                if (!this.IsPostBack)
                {
                    string searchStr1 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, searchStr1, "ProYear", "ProYear");

                    string searchStr2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, searchStr2, "ProMonth", "ProMonth");

                    string searchStr3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, searchStr3, "ProYear", "ProYear");

                    string searchStr4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, searchStr4, "ProMonth", "ProMonth");

                    // check_form runs in the browser before any postback, and a false return
                    // cancels it.
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
                    // No FindByValue check here, so the current year and month must be among the
                    // bound values, or setting SelectedValue throws.
                    SYear.SelectedValue = System.DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = System.DateTime.Now.Month.ToString();

                    EYear.SelectedValue = System.DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = System.DateTime.Now.Month.ToString();
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The four selected values are placed in the query string as they are.
            Response.Redirect("Hetong4List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
