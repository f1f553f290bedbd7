/*
 * Shows one stock-count sheet read-only: the header from qp_crm_Pandian for the query-string id,
 * and its detail rows from qp_crm_PandianMx joined to product names. Page_Load checks the session
 * as the list page does, fills the labels only on the first request, and binds the detail grid on
 * every request.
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

namespace mivetia.KCGL.Pandian
{
    public partial class Pandian_show : System.Web.UI.Page
    {
        Db List = new Db();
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
                if (!this.Page.IsPostBack)
                {
                    String sql;

                    // If no sheet matches the id the labels stay empty; DateTime.Parse on Riqi
                    // throws if the stored value is not a date.
                    sql = "select * from qp_crm_Pandian  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Status digits become text by chained replacements: 1 becomes the
                        // in-progress text, 2 the finished text and 3 the undone text.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "正在盘点").Replace("2", "盘点结束").Replace("3", "撤消盘点");
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                DataBindToGridview("order by id desc");
            }
        }



        /// <summary>
        /// 绑定显示GridView1数据集
        /// </summary>
        ///<param name="Sqlsort">排序语句</param>
        public void DataBindToGridview(string Sqlsort)
        {
            string SqlStrCmd;
            // Detail rows match on Keyid equal to the query-string id with quotes doubled; the
            // inner join leaves out detail rows whose product id has no qp_crm_ChangPin row.
            SqlStrCmd = "select A.*,B.Mingcheng from [qp_crm_PandianMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + (Request.QueryString["id"] ?? "").Replace("'", "''") + "'";

            GridView1.DataSource = List.GetGrid_Pages_not(SqlStrCmd);
            GridView1.DataBind();
        }

        //绑定前和绑定后事件
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                 
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

                    break;

                case DataControlRowType.Footer:

                    break;
            }
        }

}
}
