/*
 * Offers a search form for a quote report by person and month range, then passes the choices on to
 * BaoJiaRyList.aspx. On the first load of a live session, the four dropdowns are filled with the
 * distinct years and months found in qp_crm_FenxiMonth. Each one is then set to the current year
 * or month where that value exists. Button2 builds the list page's query string from these
 * selections.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;


namespace mivetia.Fenxi.Gengzong
{
    public partial class BaoJiaRy : System.Web.UI.Page
    {
        private Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The helper is built on every request around the page's own Db instance, and all
            // bindings go through it.
            list = new BindDrowDownList(List);
            //判断session的值是否为空
            if (Session["username"] == null)
            {
                //如果超时，直接跳转到主页面
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // Readonly is set on the server, so the name box cannot be typed into in the
                    // browser.
                    FqRealname.Attributes.Add("readonly", "readonly");
                    //绑定年月;

                    string sqll = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    // The start and end lists are bound from identical queries, so both offer the
                    // same choices.
                    list.Bind_DropDownList_nothing(SYear, sqll, "ProYear", "ProYear");
                    string sql2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, sql2, "ProMonth", "ProMonth");
                    string sqll3 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, sqll3, "ProYear", "ProYear");
                    string sql4 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EMonth, sql4, "ProMonth", "ProMonth");
                    //给查询的添加判断空事件
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
					// This must follow the binding above, because the current year and month are
					// looked up among the bound values. If qp_crm_FenxiMonth lacks one of them,
					// that list keeps its default selection. Months are unpadded, for example "3", not
					// "03".
					if (SYear.Items.FindByValue(DateTime.Now.Year.ToString()) != null) SYear.SelectedValue = DateTime.Now.Year.ToString();
					if (SMonth.Items.FindByValue(DateTime.Now.Month.ToString()) != null) SMonth.SelectedValue = DateTime.Now.Month.ToString();
					if (EYear.Items.FindByValue(DateTime.Now.Year.ToString()) != null) EYear.SelectedValue = DateTime.Now.Year.ToString();
					if (EMonth.Items.FindByValue(DateTime.Now.Month.ToString()) != null) EMonth.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
        }

        /// <summary>
        /// This runs only after the client-side check_form, wired to Button2 on first load, lets
        /// the submit through.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // UserId is the FqUsername text followed by a literal 0. The year and month values are
            // passed exactly as bound, so months stay unpadded.
            Response.Redirect("BaoJiaRyList.aspx?UserId=" + FqUsername.Text + "0&SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
