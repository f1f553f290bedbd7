/*
 * Picks a user and a start and end year/month, then redirects to Hetong19List.aspx with a UserId
 * and the four date values. Page_Load handles the session check and first-load setup as on the
 * sibling pages. It also marks FqRealname read-only in the browser. The date lists are bound from
 * qp_crm_FenxiMonth and set to the current year and month. Button2_Click takes the user from the
 * FqUsername text box, not from FqRealname.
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
    public partial class Hetong19 : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null) { Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); Response.End(); }
            else
            {
                if (!Page.IsPostBack)
                {
                    // The readonly attribute is added on the first request only.
                    FqRealname.Attributes.Add("readonly", "readonly");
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
                    SMonth.SelectedValue = DateTime.Now.Month.ToString();
                    //获取当前年月
                    EYear.SelectedValue = DateTime.Now.Year.ToString();
                    EMonth.SelectedValue = DateTime.Now.Month.ToString();
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // A literal 0 follows FqUsername.Text, so text "12" gives UserId=120, and empty text
            // gives UserId=0.
            Response.Redirect("Hetong19List.aspx?UserId=" + FqUsername.Text + "0&SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
