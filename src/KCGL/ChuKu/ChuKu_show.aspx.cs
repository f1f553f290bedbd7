/*
 * Shows one qp_crm_ChuKu record, picked by the "id" query-string value, together with its detail
 * lines from qp_crm_ChuKuMx. The header is filled only if the record's warehouse lists the current
 * user and its contract's customer is not flagged deleted. The header query runs on the first
 * request only, while the detail grid is rebound on every request. The detail grid filters only on
 * the query-string id, not on those header conditions.
 */
using ixvetro.Public;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;

namespace mivetia.KCGL.ChuKu
{
    public partial class ChuKu_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // The joins run from A through CkId to qp_crm_KuFang (B), then through HtDd to
                    // qp_crm_HeTong (D), then through KhId to qp_crm_Customer (C). CHARINDEX needs
                    // the username followed by a comma to appear in B.KcUsername; for example,
                    // user "u1" matches "u2,u1,". Quotes in the username are doubled to fit the
                    // SQL literal.
                    string strSql = "select A.* from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id "
                         + " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id "
                         + " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id "
                         + " where 1=1 and "
                         + "  C.IfDel=0 "
                         + " and (CHARINDEX('" + Session["username"].ToString().Replace("'", "''") + ",',B.KcUsername) > 0) and "
                         + "  A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader Dr_List = List.GetList(strSql);
                    if (Dr_List != null && Dr_List.Read())
                    {
                        #region 读取订单,并赋值   赋值
                        Biaoti.Text = Dr_List["Biaoti"].ToString();
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", Dr_List["HtDd"].ToString());
                        HtDd.Text = Dr_List["HtDd"].ToString();
                        // CkId and id are stored in view state so they are kept across postbacks
                        // of this page.
                        this.ViewState["CkId"] = Dr_List["CkId"].ToString();
                        this.ViewState["id"] = Dr_List["id"].ToString();
                        Riqi.Text = DateTime.Parse(Dr_List["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", Dr_List["CkId"].ToString()); 
                        Beizhu.Text = Dr_List["Beizhu"].ToString();
                        // Status code "1" maps to 等待库管确认, "2" to 已出库 and "3" to 已撤消. The mapped
                        // texts contain no digits, so the chained Replace calls do not interfere
                        // with each other.
                        Zhuangtai.Text = Dr_List["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已出库").Replace("3", "已撤消");
                        #endregion
                    }
                    if (Dr_List != null)
                    {
                        Dr_List.Close();
                    }
                }

                // This call sits outside the IsPostBack check, so the detail grid is rebound on
                // every request.
                DataBindToGridview("order by id desc");

            }
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // A missing id becomes "" and quotes are doubled before the value goes into the Keyid
            // literal. Sqlsort is not used in the query.
            string strsql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + (Request.QueryString["id"] ?? "").Replace("'", "''") + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(strsql);
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                // Header and data rows get the hover-colour scripts.
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
    }
}
