/*
 * Shows one direct outbound record from qp_crm_ChuKuZhiJie, picked by the id query-string value,
 * together with its line items. Page_Load checks the session login, fills the header labels on the
 * first request only, and rebinds the item grid on every request. Both the header query and the
 * item query key on that same id value.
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

namespace mivetia.KCGL.ChuKuZhiJie
{
    public partial class ChuKuZhiJie_show : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Response.End stops the request, so neither the header nor the grid loads without a
            // session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string s_sql = "select * from qp_crm_ChuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader dr = List.GetList(s_sql);
                    // A null reader or no matching row leaves the labels empty.
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                        // Riqi has to parse as a date, otherwise DateTime.Parse throws.
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        // Warehouse and type are shown as lookup results from their own tables
                        // rather than as raw keys.
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Status digits 1, 2 and 3 map to labels one Replace at a time; for
                        // example 3 becomes the third label, and other values show as stored.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "执行中").Replace("2", "已执行").Replace("3", "已撤消"); ;
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                // Rebound on every request, postbacks included.
                DataBindToGridview("order by id desc");
            }
        }
        public void DataBindToGridview(string Sqlsort)
        {
            // The inner join keeps only items whose CpId matches a product and adds that product's
            // Mingcheng.
            string s_sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(s_sql);
            GridView1.DataBind();
        }
        /// <summary>
        /// Only header and data rows get the mouse-over and mouse-out highlight handlers.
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
    }
}
