/*
 * Shows one outbound stock record and its detail lines on a read-only page. If the session has no
 * username, the page writes a script alert and redirect and ends the response. Otherwise, on first
 * load only, it reads the record whose id is in the query string, limited to undeleted customers
 * linked to the session user, and fills the labels and ViewState. The detail grid is rebound on
 * every load from the id kept in ViewState, so it stays empty when no record matched.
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
using System.Xml.XPath;
using System.Xml.Xsl;
using ixvetro.Public;
namespace mivetia.HTDD.Jiankong
{
    public partial class Chuku_show : System.Web.UI.Page
    {
        Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here stops the rest of Page_Load, so no query runs for an
                // expired session.
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    // Commas are wrapped around both sides so that only whole list items match.
                    // For example, RyUsername "u1,u12" becomes ",u1,u12," and contains ",u12,",
                    // but Username "u2" gives ",u2,", which is not found.
                    string strsql = "select A.* from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id " +
                                    "  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id " +
                                    " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 "+
                                    " and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@user)+',') > 0" +
                                    " and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                    SqlDataReader DR = List.GetList(strsql, "@user", Convert.ToString(Session["username"]));
                    if (DR != null && DR.Read())
                    {
                        Biaoti.Text = DR["Biaoti"].ToString();
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", DR["HtDd"].ToString());
                        HtDd.Text = DR["HtDd"].ToString();
                        // The id stored here is the only key DataBindToGridview uses on later
                        // postbacks.
                        ViewState["CkId"] = DR["CkId"].ToString();
                        ViewState["id"] = DR["id"].ToString();
                        Riqi.Text = DateTime.Parse(DR["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", DR["CkId"].ToString());
                        Beizhu.Text = DR["Beizhu"].ToString();
                        // The chained Replace calls turn the stored status codes 1, 2 and 3 into
                        // their display text.
                        Zhuangtai.Text = DR["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已出库").Replace("3", "已撤消");
                    }
                    if (DR != null) DR.Close();
                }
                // Sits outside the IsPostBack check, so the grid is rebuilt from ViewState on
                // every request.
                DataBindToGridview("order by id desc");
            }
        }
        #region 绑定Gridview
        public void DataBindToGridview(string Sqlsort)
        {
            string strSql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
             " where Keyid='" + List.GetFormatStr(Convert.ToString(ViewState["id"])) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql);
            GridView1.DataBind();
        }
        #endregion







        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover handlers; footer and pager rows are left as
            // they are.
            if ((e.Row.RowType == DataControlRowType.DataRow) ||
                (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }


    
    }
}
