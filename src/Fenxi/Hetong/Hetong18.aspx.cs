/*
 * Fills four year and month drop-downs from the distinct ProYear and ProMonth values in
 * qp_crm_FenxiMonth on first load and preselects the current year and month at both ends. On the
 * button click it redirects to Hetong18List.aspx with the four selected values in the query
 * string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.Fenxi.Hetong
{
    /// <summary>
    /// 回款计划月度统计：选开始、结束年月，统计按钮把它们以 SYear、SMonth、EYear、EMonth 传给 Hetong18List.aspx。
    /// </summary>
    public partial class Hetong18 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every load, postbacks included, around the page's Db instance.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                list.Bind_DropDownList_nothing(SYear, "select DISTINCT ProYear from qp_crm_FenxiMonth", "ProYear", "ProYear");
                list.Bind_DropDownList_nothing(SMonth, "select DISTINCT ProMonth from qp_crm_FenxiMonth", "ProMonth", "ProMonth");
                list.Bind_DropDownList_nothing(EYear, "select DISTINCT ProYear from qp_crm_FenxiMonth", "ProYear", "ProYear");
                list.Bind_DropDownList_nothing(EMonth, "select DISTINCT ProMonth from qp_crm_FenxiMonth", "ProMonth", "ProMonth");
                // Because of the return, the postback and therefore Button2_Click happen only when
                // check_form() returns true; false cancels the click.
                Button2.Attributes["onclick"] = "javascript:return check_form();";
                // Preselection runs after binding so that the items to select already exist.
                SYear.SelectedValue = DateTime.Now.Year.ToString();
                SMonth.SelectedValue = DateTime.Now.Month.ToString();
                EYear.SelectedValue = DateTime.Now.Year.ToString();
                EMonth.SelectedValue = DateTime.Now.Month.ToString();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Hetong18List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue);
        }
    }
}
