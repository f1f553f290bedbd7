/*
 * Lists up to 20 non-deleted customers with the largest summed payment amounts, limited to the
 * users that the logged-in supervisor monitors. Page_Load checks the session and, on the first
 * request, calls DataBindToGridview, which builds one SQL statement and binds its result to
 * GridView1. GridView1_RowDataBound then adds hover scripts to the header and data rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.Fenxi.Customer
{
    public class DaKehuHk : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
       private ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
              
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    DataBindToGridview(SortText.Value);

                }
            }
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Single quotes are doubled so the name can sit inside a T-SQL string literal; for
            // example, a'b becomes a''b.
            string username = Session["username"] == null ? "" : Session["username"].ToString().Replace("'", "''");
            // allPoint sums Jine over qp_crm_HuiKuanJL rows whose HtDd contract has KhId equal to
            // the customer. The WHERE clause repeats that subquery, so customers with no payments
            // get a NULL sum and are left out. Both sides of CHARINDEX are wrapped in commas, so a
            // username matches only a whole entry of the RyUsername list: ",li," is found in
            // ",wang,li," but not in ",lin,". If the supervisor has no qp_crm_JianKong row, the
            // concatenation is NULL and no customers are returned.
            string Dakehuhk = "select top 20 A.id,A.ZhuJiJc,A.Name,A.SetTimes,A.Realname,A.Username, (select sum(H.Jine) from [qp_crm_HuiKuanJL] as [H]  inner join [qp_crm_HeTong] as [D] on [H].[HtDd] = [D].id where [D].[KhId] = [A].id) as allPoint " +
" from [qp_crm_Customer] as [A]  where (select sum(H.Jine) from [qp_crm_HuiKuanJL] as [H]  inner join [qp_crm_HeTong] as [D] on [H].[HtDd] = [D].id  where [D].[KhId] = [A].id)!='' and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + username + "')+',') > 0 order by allPoint desc";
            GridView1.DataSource = List.GetGrid_Pages_not(Dakehuhk);
            GridView1.DataBind();
        }



        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover scripts; footer, pager and other row types
            // are left alone.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

    }
}
