/*
 * Lets the user pick a start and end year and month, then sends them on to Hetong12List.aspx in
 * the query string. Page_Load first checks Session["username"]. On the first request it fills all
 * four drop-downs with the distinct ProYear and ProMonth values from qp_crm_FenxiMonth and
 * preselects the current year and month. Button2_Click reads the selections kept across the
 * postback and builds the redirect URL.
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
    public partial class Hetong12 : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // This check runs on every request, postbacks included, and Response.End stops the
            // page here, so a timed-out session never reaches the binding code or Button2_Click.
            if (Session["username"] == null) { Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); Response.End(); }
            else
            {
                // Binding only on the first request keeps a postback from rebinding the lists and
                // losing the user's choices.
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
                    list.Bind_DropDownList_nothing(EMonth, sql3, "ProMonth", "ProMonth");

                    //检查提交
                    Button2.Attributes["onclick"] = "javascript:return check_form();";
                    //获取当前年月
                    SYear.SelectedValue = DateTime.Now.Year.ToString();
                    // Month.ToString() has no leading zero, so in March this selects "3".
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    //获取当前年月
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Hetong12List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
