/*
 * Gives the same start and end year/month picker as the other report pages, but the submit goes to
 * Hetong14List.aspx. Page_Load builds the drop-down binder from the page's Db instance. If the
 * session has no username, it sends the parent window back to /main_d.aspx. On the first request
 * it binds the four lists from qp_crm_FenxiMonth and selects today's year and month. Button2_Click
 * passes SYear, SMonth, EYear and EMonth through unchanged as query parameters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro;
using ixvetro.Public;
namespace mivetia.Fenxi.Hetong
{
    public partial class Hetong14 : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The binder is rebuilt on each request around the List field, because page fields do
            // not outlive a request.
            list = new BindDrowDownList(List);
            if (Session["username"] == null) { Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); Response.End(); }
            else
            {
                if (!Page.IsPostBack)
                {
                    //绑定搜索下拉框
                    string sql = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SYear, sql, "ProYear", "ProYear");
                    string sql1 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(SMonth, sql1, "ProMonth", "ProMonth");

                    string sql2 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                    list.Bind_DropDownList_nothing(EYear, sql2, "ProYear", "ProYear");
                    string sql3 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                    // Each call passes the same column as both field-name arguments.
                    list.Bind_DropDownList_nothing(EMonth, sql3, "ProMonth", "ProMonth");

                    //检查提交
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
                    //获取当前年月

                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    //获取当前年月

                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    // Selecting today's year and month happens only after all four lists are
                    // bound.
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The values come from view state on the postback, because the lists are not rebound
            // then.
            Response.Redirect("Hetong14List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
