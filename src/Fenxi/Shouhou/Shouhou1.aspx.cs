/*
 * Lets the user choose a start and an end year and month for a report, then forwards those choices
 * to Shouhou2List.aspx. On the first load, all four drop-down lists are filled from the distinct
 * ProYear and ProMonth values in qp_crm_FenxiMonth. Each list is preset to the current year or
 * month when that value is among its items. The button handler only builds the query string and
 * does not read the data itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
namespace mivetia.Fenxi.Shouhou
{
    public class Shouhou1 : System.Web.UI.Page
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
            list = new BindDrowDownList(List);//实例化一个下拉操作类
            string sqlstr, sqlstr1, sqlstr2, sqlstr3;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            #region 第一次页面加载时的选项

            if (!Page.IsPostBack)
            {
                // The start and end lists run the same queries, so both offer the same set of
                // choices.
                sqlstr = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SYear, sqlstr, "ProYear", "ProYear");
                sqlstr1 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SMonth, sqlstr1, "ProMonth", "ProMonth");

                sqlstr2 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EYear, sqlstr2, "ProYear", "ProYear");
                sqlstr3 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EMonth, sqlstr3, "ProMonth", "ProMonth");

                // The postback goes ahead only when the client function check_form() returns true.
                Button2.Attributes["onclick"] = "javascript:return check_form();";

                // FindByValue guards against setting SelectedValue to a value that is not in the
                // list, which would throw. Month.ToString() gives "3" for March rather than "03",
                // so a value stored as "03" would not match, and the list keeps its default item.
                if (SYear.Items.FindByValue(System.DateTime.Now.Year.ToString()) != null) SYear.SelectedValue = System.DateTime.Now.Year.ToString();
                if (SMonth.Items.FindByValue(System.DateTime.Now.Month.ToString()) != null) SMonth.SelectedValue = System.DateTime.Now.Month.ToString();

                if (EYear.Items.FindByValue(System.DateTime.Now.Year.ToString()) != null) EYear.SelectedValue = System.DateTime.Now.Year.ToString();
                if (EMonth.Items.FindByValue(System.DateTime.Now.Month.ToString()) != null) EMonth.SelectedValue = System.DateTime.Now.Month.ToString();
            }
            #endregion
        }

        //continu按钮
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The four selected values are passed as they are, as SYear, SMonth, EYear and EMonth.
            // The listing page is left to interpret the range.
            Response.Redirect("Shouhou2List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
    }
}
