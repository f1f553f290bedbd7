/*
 * Collects a user identifier and a start and end year-month range, then redirects to
 * JiaoWangRyList.aspx with them. Page_Load ends the response when the session has no username. On
 * the first request it makes FqRealname read-only, fills the four drop-downs with the distinct
 * years and months in qp_crm_FenxiMonth, and preselects the current year and month where the lists
 * contain them. Button2_Click builds the query string from FqUsername and the four selections.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Gengzong
{
    public class JiaoWangRy : System.Web.UI.Page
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

        /// <summary>
        /// Database helper given to the binder, which Page_Load creates on each request before
        /// binding.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();//数据库
        ixvetro.Public.BindDrowDownList list = null; //绑定

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing session username means a timed-out login: the parent frame is sent to the
            // main page and Response.End stops further processing.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Binding runs only on the first request so that postbacks keep the user's
                // selections from ViewState.
                if (!IsPostBack)
                {
                    // The readonly attribute only stops typing in the browser; the box still posts
                    // its value like any other text box.
                    FqRealname.Attributes.Add("readonly", "readonly");
                    string s1 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, s1, "ProYear", "ProYear");
                    string s2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, s2, "ProMonth", "ProMonth");
                    string s3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, s3, "ProYear", "ProYear");
                    string s4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, s4, "ProMonth", "ProMonth");
                    this.Button2.Attributes["onclick"] = "javascript:return check_form();";
                    // FindByValue guards each preselection, so when qp_crm_FenxiMonth has no row
                    // for the current year or month, the list keeps its default first item and no
                    // absent value is assigned.
                    if (this.SYear.Items.FindByValue(System.DateTime.Now.Year.ToString()) != null) this.SYear.SelectedValue = System.DateTime.Now.Year.ToString();
                    if (this.SMonth.Items.FindByValue(System.DateTime.Now.Month.ToString()) != null) this.SMonth.SelectedValue = System.DateTime.Now.Month.ToString();
                    if (this.EYear.Items.FindByValue(System.DateTime.Now.Year.ToString()) != null) this.EYear.SelectedValue = System.DateTime.Now.Year.ToString();
                    if (this.EMonth.Items.FindByValue(System.DateTime.Now.Month.ToString()) != null) this.EMonth.SelectedValue = System.DateTime.Now.Month.ToString();
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // A literal 0 follows the FqUsername text in UserId, so a comma-ended list such as
            // 3,5, arrives as 3,5,0.
            Response.Redirect("JiaoWangRyList.aspx?UserId=" + this.FqUsername.Text + "0&SYear=" + this.SYear.SelectedValue + "&SMonth=" + this.SMonth.SelectedValue + "&EYear=" + this.EYear.SelectedValue + "&EMonth=" + this.EMonth.SelectedValue + "");
        }

    }
}
