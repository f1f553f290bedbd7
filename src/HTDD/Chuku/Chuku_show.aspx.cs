/*
 * Shows one qp_crm_ChuKu record read-only. On first load it reads the row named by the id query
 * value, joined through qp_crm_HeTong to qp_crm_Customer, so the row is found only when that
 * customer has IfDel 0 and its Username equals the session user. It fills the labels and keeps the
 * row id in view state. On every load the grid is rebound to the qp_crm_ChuKuMx lines whose Keyid
 * matches that stored id.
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

namespace mivetia.HTDD.Chuku
{
    public class Chuku_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Biaoti;
        protected Label HtDdName;
        protected Label CkId;
        protected Label Riqi;
        protected Label Zhuangtai;
        protected Label Beizhu;
        protected GridView GridView1;
        protected TextBox HtDd;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            string sql;
            SqlDataReader dr;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                // The inner join on qp_crm_KuFang also drops rows whose CkId has no matching
                // KuFang id.
                sql = "select A.* from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id "
                    +" inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id "
                    +" inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 "
                    +" and  C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                dr = List.GetList(sql);
                // Without a matching row the labels stay empty and ViewState id is never set, so
                // the grid filter gets no id.
                if (dr != null && dr.Read())
                {
                    Biaoti.Text = dr["Biaoti"].ToString();
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString()).ToString();
                    HtDd.Text = dr["HtDd"].ToString();
                    ViewState["CkId"] = dr["CkId"].ToString();
                    ViewState["id"] = dr["id"].ToString();
                    // DateTime.Parse follows the server culture and throws if Riqi is null or not
                    // a date; ToShortDateString drops the time.
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString()).ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                    // Each digit is replaced wherever it occurs: 2 shows the second label, and a
                    // value like 12 would show the first and second labels joined.
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已出库").Replace("3", "已撤消");
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            // This also runs on postbacks; view state carries the id across them, so the grid
            // still finds its lines.
            DataBindToGridview("order by id desc");
        }
        #region 绑定数据库
        public void DataBindToGridview(string Sqlsort)
        {
            string sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Convert.ToString(ViewState["id"])) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }
        #endregion
        #region 处理GridView1控件的RowDataBound事件
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";//当鼠标放上去时 
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";//当鼠标离开时 
            }
        }
        #endregion
    }
}
