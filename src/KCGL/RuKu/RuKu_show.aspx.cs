/*
 * Displays one record from qp_crm_RuKu in read-only form. On the first load it reads that row and
 * fills the labels. The row must join to a warehouse whose user list contains the session user,
 * and to a supplier not marked deleted. The record and warehouse ids are kept in ViewState. On
 * every request the record's detail lines are bound into GridView1. A missing session writes a
 * timeout alert and ends the response before any query runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.KCGL.RuKu
{
    public partial class RuKu_show : System.Web.UI.Page
    {
        private Db List = new Db();
        BindDrowDownList list = null;
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!(Page.IsPostBack))
            {
                // CHARINDEX searches for the user name followed by a comma, so KcUsername holds a
                // comma-terminated list. For example, user "li" matches "wang,li," but not "lin,",
                // because "li," does not occur in "lin,".
                string strTable = "select A.* from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id  where 1=1 and  C.IfDel=0  and (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',B.KcUsername) > 0) and  A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strTable);
                if (dr != null)
                    if (dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        ViewState["CkId"] = dr["CkId"].ToString();
                        ViewState["id"] = dr["id"].ToString();
                        // The value is parsed through DateTime so the label shows only the date
                        // part, in the server culture's short format.
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // The replacement texts contain no digits, so the later Replace calls
                        // cannot alter the earlier results. For example, "2" becomes 已入库.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已入库").Replace("3", "已撤消");
                    }
                // The reader is closed whether or not a row was found, which releases it before
                // the grid query below.
                if (dr != null)
                {
                    dr.Close();
                }

            }
            // This runs outside the IsPostBack check, so the grid rebinds on every request.
            // DataBindToGridview does not use its sort argument; the row order comes from its own
            // query.
            DataBindToGridview("order by id desc");
        }
        #endregion
        #region 数据绑定
        public void DataBindToGridview(string Sqlsort)
        {
            // Detail rows are matched by Keyid against the same query-string id. They are joined
            // to qp_crm_ChangPin to supply the Mingcheng column shown in the grid.
            string sql = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }
        #endregion
        #region 编辑绑定数据
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover handlers go on header and data rows only. The page script must define
            // setMouseOverColor and setMouseOutColor.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion
    }
}
