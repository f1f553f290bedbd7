/*
 * Shows one supplier record from qp_crm_GongyinShang, chosen by the id query-string value, as
 * read-only labels, along with running totals and two lists tied to that supplier. A request
 * without Session["username"] gets a script that sends the parent window to /main_d.aspx, and the
 * response ends there. The record is read only on the first request, but DataBindToGridview runs
 * on every request, postbacks included, so the totals and grids are queried again each time. If
 * the record is missing, the page writes a script that alerts and closes the window, and skips the
 * totals. Both RowDataBound handlers attach the same hover script to grid rows.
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
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public partial class GongYinShangMx_show : System.Web.UI.Page
    {
        /// <summary>
        /// Single helper instance that every query, lookup and text conversion on this page goes
        /// through.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {

                    // The id value goes through GetFormatStr before it is concatenated into the
                    // SQL. Only rows with IfDel=0 match, so a row with any other IfDel value is
                    // treated as not found.
                    string DdSql = "select * from qp_crm_GongyinShang where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0";
                    SqlDataReader dr = List.GetList(DdSql);
                    // A null reader and an empty result both fall to the else branch.
                    if (dr != null && dr.Read())
                    {
                        ZhuJi.Text = dr["ZhuJi"].ToString();
                        Mingcheng.Text = dr["Mingcheng"].ToString();
                        // Fenlei and Dengji are not shown as stored. They pass through TypeCode
                        // against qp_crm_DataFile first.
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                        Dengji.Text = List.TypeCode("qp_crm_DataFile", dr["Dengji"].ToString());
                        // JianJie and Remark pass through TbToLb before display, while the other
                        // columns are shown as read.
                        JianJie.Text = List.TbToLb(dr["JianJie"].ToString());
                        GuoJia.Text = dr["GuoJia"].ToString();
                        Dianhua.Text = dr["Dianhua"].ToString();
                        Shengfen.Text = dr["Shengfen"].ToString();
                        Chuanzheng.Text = dr["Chuanzheng"].ToString();
                        Chengshi.Text = dr["Chengshi"].ToString();
                        Wangzhi.Text = dr["Wangzhi"].ToString();
                        YouBian.Text = dr["YouBian"].ToString();
                        Dizhi.Text = dr["Dizhi"].ToString();
                        Remark.Text = List.TbToLb(dr["Remark"].ToString());
                    }
                    else
                    {
                        // The reader is closed here because the return below skips the closing
                        // block after the if/else.
                        if (dr != null) dr.Close();
                        Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                        // Returning here leaves the totals and both grids unbound.
                        return;
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                // This call sits outside the IsPostBack check, so a postback recomputes every
                // total and rebinds both grids.
                DataBindToGridview();
            }
        }
        /// <summary>
        /// Each of the five totals follows the same pattern: read the single aggregate row, show
        /// "0.00" when the sum is null, otherwise format it with {0:N}, and fall back to "0.00" if
        /// reading or formatting throws. The contact and purchase grids are bound afterwards.
        /// </summary>
        public void DataBindToGridview()
        {
            //累计合同额
            string HtjeSql = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0 and A.IfDel=0";
            SqlDataReader dra = List.GetList(HtjeSql);
            if (dra.Read())
            {
                try
                {
                    // SUM over no matching rows still returns one row holding NULL.
                    // DBNull.ToString() yields "", so that case shows "0.00".
                    if (dra["AllShuliang"].ToString() == "")
                    {
                        Htje.Text = "0.00";
                    }
                    else
                    {
                        // {0:N} uses two decimals and the current culture's group separators, so
                        // 1234.5 becomes "1,234.50" under en-US.
                        Htje.Text = string.Format("{0:N}", dra["AllShuliang"]);

                    }
                }
                catch
                {
                    Htje.Text = "0.00";
                }
            }
            else
            {
                Htje.Text = "0.00";
            } dra.Close();
            //累计回款计划
            string HkSql = "select sum(A.Jine) as AllShuliang from  [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader drb = List.GetList(HkSql);
            if (drb.Read())
            {
                try
                {
                    if (drb["AllShuliang"].ToString() == "")
                    {
                        Hkjh.Text = "0.00";
                    }
                    else
                    {
                        Hkjh.Text = string.Format("{0:N}", drb["AllShuliang"]);

                    }
                }
                catch
                {
                    Hkjh.Text = "0.00";
                }
            }
            else
            {
                Hkjh.Text = "0.00";
            } drb.Close(); //已回款
            string YhkSql = "select sum(A.Jine) as AllShuliang from  [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader drc = List.GetList(YhkSql);
            if (drc.Read())
            {
                try
                {
                    if (drc["AllShuliang"].ToString() == "")
                    {
                        Yhk.Text = "0.00";
                    }
                    else
                    {
                        Yhk.Text = string.Format("{0:N}", drc["AllShuliang"]);

                    }
                }
                catch
                {
                    Yhk.Text = "0.00";
                }
            }
            else
            {
                Yhk.Text = "0.00";
            }  drc.Close(); 
            ////已开票
            string YkpSql = "select sum(A.Jine) as AllShuliang from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader drd = List.GetList(YkpSql);
            if (drd.Read())
            {
                try
                {
                    if (drd["AllShuliang"].ToString() == "")
                    {
                        Ykp.Text = "0.00";
                    }
                    else
                    {
                        Ykp.Text = string.Format("{0:N}", drd["AllShuliang"]);

                    }
                }
                catch
                {
                    Ykp.Text = "0.00";
                }
            }
            else
            {
                Ykp.Text = "0.00";
            }drd.Close(); 
            ////已发货
            string YfhSql = "select sum(A.Shuliang) as AllShuliang from [qp_crm_CaiGouJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader dre = List.GetList(YfhSql);
            if (dre.Read())
            {
                try
                {
                    if (dre["AllShuliang"].ToString() == "")
                    {
                        Yfh.Text = "0.00";
                    }
                    else
                    {
                        Yfh.Text = string.Format("{0:N}", dre["AllShuliang"]);

                    }
                }
                catch
                {
                    Yfh.Text = "0.00";
                }
            }
            else
            {
                Yfh.Text = "0.00";
            }dre.Close(); 
            //联系人
            string cznd = "select A.ID,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.Leixing from [qp_crm_GongyinShangLxr] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by Leixing desc";
            // GetGrid_Pages_not returns the grid's data source for this query string.
            GridView1.DataSource = List.GetGrid_Pages_not(cznd);
            GridView1.DataBind();
            //采购列表
             string record = "select A.id,A.Zhuti,A.GysId,A.Riqi,A.Jine,A.Fenlei,A.Zhuangtai,B.Name as FenleiName,C.ZhuJi as GysName from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and  GysId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView8.DataSource = List.GetGrid_Pages_not(record);
            GridView8.DataBind();

        }
        /// <summary>
        /// Only header and data rows get the hover handlers, so footer and pager rows get none.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring as GridView1, applied to the purchase grid.
        /// </summary>
        protected void GridView8_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
    }
}
