/*
 * Shows one sales outbound record, chosen by the id query-string value, with its line items in a
 * grid. While the record is in status 1 it also lets the user delete it or open its edit page.
 * Page_Load first checks the session login. On the first request only, it fills the header labels
 * from qp_crm_ChuKu. On every request it then rebinds the item grid through DataBindToGridview.
 * The header query, the item query, the delete and the redirect all key on that same id value.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    public partial class Chuku_show : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access helper used by every handler on this page; the list field below is built
        /// from it on each load.
        /// </summary>
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Without a username in session, the script sends the parent window to the main page
            // and Response.End stops the request, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // Header fields are read only on the first request; on postback the labels
                    // keep their text through view state.
                    string s_sql = "select * from qp_crm_ChuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(s_sql);
                    // A null reader or a query with no row leaves the labels and the button
                    // visibility untouched.
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();


                        // HtDdName shows text looked up for the contract key, while HtDd keeps the
                        // raw key.
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();


                        // Stored in view state so these values survive postbacks.
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                        this.ViewState["id"] = dr["id"].ToString();
                        // Riqi must parse as a date; a null or malformed value makes
                        // DateTime.Parse throw.
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Each status digit is replaced in turn by its label, so a stored value of
                        // 2 becomes the second label; a value containing none of 1, 2 or 3 shows
                        // as stored.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已出库").Replace("3", "已撤消");


                        // Delete and edit are offered only while the record is in status 1; any
                        // other status hides both buttons.
                        if (dr["Zhuangtai"].ToString() == "1")
                        {

                            DelData.Visible = true;
                            UpdateData.Visible = true;
                        }
                        else
                        {
                            DelData.Visible = false;
                            UpdateData.Visible = false; 
                        }







                    }
                    // The reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                // Runs on postbacks too, so the item grid is rebuilt from the database on every
                // request.
                DataBindToGridview("order by id desc");
            }
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // The inner join adds the product Mingcheng and drops items whose CpId has no match in
            // qp_crm_ChangPin.
            string s_sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(s_sql);
            GridView1.DataBind();
        }

        /// <summary>
        /// Attaches the client-side highlight handlers to header and data rows only; footer, pager
        /// and other rows stay plain.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType _type = e.Row.RowType;
            if (_type == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)//如果行类型是表头或数据行
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Deletes the record for the page id, writes a log entry, then alerts and closes the
        /// window; the statement names only qp_crm_ChuKu.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {


            string strr_sql = "  Delete from qp_crm_ChuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

            List.ExeSql(strr_sql);
            List.InsertLog("删除销售出库", "销售出库");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");








        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // Passes the same id to the edit page; Response.Redirect ends the current request.
            Response.Redirect("Chuku_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");

        }
    }
}
