/*
 * Shows one qp_crm_ChuKuZhiJie header record in read-only labels. Its detail rows come from
 * qp_crm_ChuKuZhiJieMx, joined to qp_crm_ChangPin for the Mingcheng column, and are listed in
 * GridView1. Both queries take the same id query value: the header matches it as id and the detail
 * rows match it as Keyid. The header is read only on first load, but the grid is rebound on every
 * request, postbacks included. A request without a session username is stopped before any query
 * runs.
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
using ixvetro.Public;
using System.Collections.Generic;

namespace mivetia.KCGL.ChuKuZhiJie
{
    public class ChuKuZhiJie_lsz : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Biaoti;
        protected Label Leixing;
        protected Label CkId;
        protected Label Riqi;
        protected Label Beizhu;
        protected Label Zhuangtai;
        protected GridView GridView1;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
	
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                string curSql;
                curSql = "select * from qp_crm_ChuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                SqlDataReader reader = List.GetList(curSql);
                // If no row is found or the reader is null, a not-found alert and a window-close
                // script are written. The grid is still bound afterwards.
                if (reader != null && reader.Read())
                {
                    Biaoti.Text = reader["Biaoti"].ToString();
                    // The raw warehouse id is kept in view state so it survives postbacks, because
                    // the CkId label holds only the List.TypeCode result.
                    this.ViewState["CkId"] = reader["CkId"].ToString();
                    // DateTime.Parse throws if Riqi is empty or not a date. The short date uses
                    // the server culture.
                    Riqi.Text = DateTime.Parse(reader["Riqi"].ToString()).ToShortDateString();
                    CkId.Text = List.TypeCode("qp_crm_KuFang", reader["CkId"].ToString());
                    Leixing.Text = List.TypeCode("qp_crm_DataFile", reader["Leixing"].ToString());
                    Beizhu.Text = reader["Beizhu"].ToString();
                    // Replace runs over the whole status text, so a stored 2 passes the first call
                    // unchanged and becomes the second label. Any value other than 1 to 3 is shown
                    // as stored.
                    Zhuangtai.Text = reader["Zhuangtai"].ToString().Replace("1", "执行中").Replace("2", "已执行").Replace("3", "已撤消"); ;
                }
                else
                {
                    Response.Write("<script language=javascript>alert('未找到对应单据或者单据已经被删除！');window.close()</script>");
                }
                // The reader is closed outside the Read check, so it is released in both branches.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            // This call sits outside the IsPostBack check, so the detail query runs again on every
            // request.
            DataBindToGridview("order by id desc");
        }
        public void DataBindToGridview(string Sqlsort)
        {
            string curSql;
            // Only detail rows whose product id has a match in qp_crm_ChangPin appear, because of
            // the inner join.
            curSql = "select A.*,B.Mingcheng from [qp_crm_ChuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(curSql);
            GridView1.DataBind();

        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            // Header and data rows get mouse-over and mouse-out handlers that pass the row to
            // setMouseOverColor and setMouseOutColor. Footer and pager rows are left alone.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }


        }	
        
    }
}
