/*
 * On first load, shows up to ten non-deleted customers that have complaint rows in qp_crm_TouSu,
 * ranked by complaint count. Only customers whose Username appears in the comma-separated
 * RyUsername list of the qp_crm_JianKong row for the signed-in user are included. Header and data
 * rows get mouse-over colour handlers.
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
namespace mivetia.Fenxi.Shouhou
{
    public partial class Shouhou5 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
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
                if (!IsPostBack)
                {
                    DataBindToGridview(this.SortText.Value);
                }
            }
        }
        public void DataBindToGridview(string Sqlsort)
        {

            // Both the username and the list are wrapped in commas so that only whole entries
            // match. For example, ',li,' is not found in ',li2,wang,', so user li is not matched
            // by li2.
            string sql = " select top 10 A.id,A.ZhuJiJc,A.Name,A.SetTimes,A.Realname,A.Username, (select count(id) from  [qp_crm_TouSu] where [KhId] = [A].id) as allPoint  from [qp_crm_Customer] as [A]  where (select count(id) from  [qp_crm_TouSu] where [KhId] = [A].id)!='0' and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 order by allPoint desc";

            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();


        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the handlers, so footer and pager rows are left plain.
            if (e.Row.RowType == DataControlRowType.Header | e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

    }
}
