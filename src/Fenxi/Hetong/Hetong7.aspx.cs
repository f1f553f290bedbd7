/*
 * Offers a date-range picker for a report. On first load it fills the start and end year and month
 * lists from the distinct values in qp_crm_FenxiMonth and preselects the current year and month.
 * On submit it sends the user text and the chosen range to Hetong7List.aspx in the query string. A
 * session without a username is sent back to the start page before any of this runs.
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

namespace mivetia.Fenxi.Hetong
{
    public class Hetong7 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox FqRealname;
        protected System.Web.UI.WebControls.DropDownList SYear;
        protected System.Web.UI.WebControls.DropDownList SMonth;
        protected System.Web.UI.WebControls.DropDownList EYear;
        protected System.Web.UI.WebControls.DropDownList EMonth;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox FqUsername;

        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;//创建自定义的指定dropdow控件或自定义其它控件绑定类

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            string one;
            string two;
            string three;
            string four;
            // On an expired session, Response.End stops the page here, so no control is set up or
            // bound.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // Rendered as an HTML readonly attribute, so the browser keeps the user from
                // typing in the name box.
                FqRealname.Attributes.Add("readonly", "readonly");
                one = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SYear, one, "ProYear", "ProYear");

                two = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SMonth, two, "ProMonth", "ProMonth");

                three = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EYear, three, "ProYear", "ProYear");

                four = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EMonth, four, "ProMonth", "ProMonth");

                // The browser runs check_form first; if it returns false, the click does not post
                // back and Button2_Click never runs.
                Button2.Attributes["onclick"] = "javascript:return check_form();";

                // Each value must already be among the bound items or the assignment throws.
                // DateTime.Now.Month has no leading zero, so March is "3" and only matches a
                // stored "3", not "03".
                SYear.SelectedValue = DateTime.Now.Year.ToString();
                SMonth.SelectedValue = DateTime.Now.Month.ToString();
                EYear.SelectedValue = DateTime.Now.Year.ToString();
                EMonth.SelectedValue = DateTime.Now.Month.ToString();

            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // A literal 0 is placed right after the text box value, so a value of "12," is sent as
            // UserId=12,0.
            Response.Redirect("Hetong7List.aspx?UserId=" + this.FqUsername.Text + "0&SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
