/*
 * Shows one qp_crm_RuKuZhiJie record and its detail lines from qp_crm_RuKuZhiJieMx, both picked by
 * the "id" query-string value. The header is read and closed on the first request. The detail grid
 * is rebound on every request, whether or not the header row was found.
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

namespace mivetia.KCGL.RuKuZhiJie
{
    public partial class RuKuZhiJie_lsz : System.Web.UI.Page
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
                    string strSql = "select * from qp_crm_RuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader Dr_List = List.GetList(strSql);
                    if (Dr_List != null && Dr_List.Read())
                    {
                        #region 读取单据,并赋值   赋值
                        Biaoti.Text = Dr_List["Biaoti"].ToString();
                        // The warehouse id is kept in view state across postbacks, while the label
                        // shows its name.
                        this.ViewState["CkId"] = Dr_List["CkId"].ToString();
                        Riqi.Text = DateTime.Parse(Dr_List["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", Dr_List["CkId"].ToString()); 
                        Leixing.Text = List.TypeCode("qp_crm_DataFile", Dr_List["Leixing"].ToString());
                        Beizhu.Text = Dr_List["Beizhu"].ToString();
                        // Code "1" maps to 执行中, "2" to 已执行 and "3" to 已撤消. The mapped texts
                        // contain no digits, so the chained Replace calls stay independent.
                        Zhuangtai.Text = Dr_List["Zhuangtai"].ToString().Replace("1","执行中").Replace("2", "已执行").Replace("3", "已撤消");
                        #endregion
                    }

                    else
                    {
                        // The alert and window.close are only written into the response, so the
                        // rest of the page, including the detail grid, is still rendered.
                        Response.Write("<script language=javascript>alert('未找到对应单据或者单据已经被删除！');window.close()</script>");
                    }
                    if (Dr_List != null)
                    {
                        Dr_List.Close();
                    }
                }

                // This call sits outside the IsPostBack check, so the grid is rebound on every
                // request.
                DataBindToGridview("order by id desc");

            }
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // A missing id becomes "", and quotes are doubled before the value goes into the Keyid
            // literal. Sqlsort is not used in the query.
            string strsql = "select A.*,B.Mingcheng from [qp_crm_RuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + (Request.QueryString["id"] ?? "").Replace("'", "''") + "'";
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
