/*
 * Lets a signed-in user pick a start and end year/month for a procurement analysis and passes the
 * range to Caigou10List.aspx. On first load all four drop-downs are filled with the distinct years
 * and months stored in qp_crm_FenxiMonth and preset to the current month. Button2 runs a
 * client-side check_form before posting back; its click handler then redirects with the four
 * selections in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Caigou
{
    public class Caigou10 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList SYear;
        protected DropDownList SMonth;
        protected DropDownList EYear;
        protected DropDownList EMonth;
        protected Button Button2;

        #region  读取字段
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // The drop-down binder wraps the page's Db helper and is built on every request,
            // postbacks included.
            list = new ixvetro.Public.BindDrowDownList(List);
            
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    #region  数据绑定
                    // Start and end lists use the same queries, so both offer exactly the same
                    // years and months.
                    string sql3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, sql3, "ProYear", "ProYear");

                    string sql4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, sql4, "ProMonth", "ProMonth");


                    string sql5 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, sql5, "ProYear", "ProYear");

                    string sql6 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, sql6, "ProMonth", "ProMonth");
                    // Returning the result of check_form lets the client script cancel the
                    // postback when it returns false.
                    Button2.Attributes["onclick"] = "javascript:return check_form();"; 
                    // The current date is the default range. Month.ToString() has no leading zero,
                    // so March gives "3"; it matches an item only if ProMonth is stored the same
                    // way.
                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                    #endregion

                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The four selected values are passed as SYear, SMonth, EYear and EMonth for the list
            // page to read.
            Response.Redirect("Caigou10List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
