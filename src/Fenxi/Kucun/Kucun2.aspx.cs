/*
 * Lets a logged-in user pick a start and an end year and month, then opens Kucun2List.aspx with
 * those four values in the query string. On the first load the two year lists are filled with the
 * distinct ProYear values of qp_crm_FenxiMonth, and the two month lists with its distinct ProMonth
 * values. All four lists are then preset to the current year and month. A request with no username
 * in the Session stops before any binding.
 */
using System;
using System.Web; 
using System.Web.Security; 
using System.Web.UI; 
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using FredCK.FCKeditorV2;
namespace mivetia.Fenxi.Kucun
{
    public partial class Kucun2 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

           

            #region 登陆超时
            // Response.End ends the request by throwing ThreadAbortException, so the return below
            // only guards against that not happening.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            #endregion

            #region 页面初始绑定
            // Binding only on the first load keeps the user's choices on postback, because
            // rebinding here would also reset the selection to the current month.
            if (!Page.IsPostBack)
            {
                string sqlstrt0;
                sqlstrt0 = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SYear, sqlstrt0, "ProYear", "ProYear");
                string sqlstrt1;
                sqlstrt1 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(SMonth, sqlstrt1, "ProMonth", "ProMonth");
                string sqlstrt;
                sqlstrt = "select DISTINCT ProYear from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EYear, sqlstrt, "ProYear", "ProYear");
                string sqlstrt2;
                sqlstrt2 = "select DISTINCT ProMonth from qp_crm_FenxiMonth";
                list.Bind_DropDownList_nothing(EMonth, sqlstrt2, "ProMonth", "ProMonth");



                // A false return from check_form() cancels the postback, so Button2_Click never
                // runs.
                Button2.Attributes["onclick"] = "javascript:return check_form();";
                // SelectedValue must match an existing item or ASP.NET throws. In March the month
                // value is "3", so ProMonth has to be stored without a leading zero.
                SYear.SelectedValue = DateTime.Now.Year.ToString();
                SMonth.SelectedValue = DateTime.Now.Month.ToString();
                EYear.SelectedValue = DateTime.Now.Year.ToString();
                EMonth.SelectedValue = DateTime.Now.Month.ToString();
            }
            #endregion
        }
        
        #region 按年月范围进行查询
        protected void Button2_Click(object sender, EventArgs e)
        {
            // With a start of Y/1 and an end of Y/3, the URL ends in
            // SYear=Y&SMonth=1&EYear=Y&EMonth=3.
            Response.Redirect("Kucun2List.aspx?SYear=" + SYear.SelectedValue + "&SMonth=" + SMonth.SelectedValue + "&EYear=" + EYear.SelectedValue + "&EMonth=" + EMonth.SelectedValue + "");
        }
        #endregion






    }
}
