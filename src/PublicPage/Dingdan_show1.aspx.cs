/*
 * Shows one purchase record as read-only labels, followed by six grids of rows that point back to
 * it through CgId: bought goods, costs, payment plans, payments, invoices and stock receipts.
 * Page_Load first sends users whose session has no "username" back to the main page. On the first
 * request it fills the labels from the record chosen by the query-string id and binds the
 * attachment links. On every request, postbacks included, it then calls DataBindToGridview. The
 * six RowDataBound handlers only add row-highlight script to the header and data rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.PublicPage
{
    public partial class Dingdan_show1 : System.Web.UI.Page
    {
        /// <summary>
        /// The shared data helper; the page runs all of its queries through it.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            ////*************判断登陆超时*************
            if (Session["username"] == null)
            {
                // The script sends the parent window back to the main page and not just this
                // frame, so the whole layout reloads after a timeout.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {

                string Sql;


                //绑定修改数据
                Sql = "select * from qp_crm_CaiGou  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                // A null reader and an empty result are treated the same and both lead to the
                // not-found branch.
                if (dr != null && dr.Read())
                {
                    Number.Text = dr["Number"].ToString();
                    GysId.Text = dr["GysId"].ToString();
                    // The supplier name comes from a second lookup on the supplier table, keyed by
                    // the stored GysId, and is shown next to the raw id.
                    GysName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", dr["GysId"].ToString());
                    Zhuti.Text = dr["Zhuti"].ToString();
                    // A null Riqi column turns into an empty string, and DateTime.Parse throws on
                    // it; a valid value is cut down to the short date in the server culture.
                    Riqi.Text = System.DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString(); ;
                    Danhao.Text = dr["Danhao"].ToString();
                    Jine.Text = dr["Jine"].ToString();
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                    // The numeric status becomes a label by chained replacement: "1" gives the
                    // first text (in progress), "2" the second (finished) and "3" the third
                    // (terminated).
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "执行中").Replace("2", "结束").Replace("3", "意外终止");
                    QianYueKH.Text = dr["QianYueKH"].ToString();
                    QianYueWF.Text = dr["QianYueWF"].ToString();
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    Realname.Text = dr["Realname"].ToString();
                    NowTimes.Text = System.DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString(); ;
                    
                }
                else
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    // The early return also skips DataBindToGridview, so a missing record shows
                    // the alert with no grids bound.
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    return;
                }
                // The reader is closed before GetFile runs, so the helper is not holding an open
                // reader during that next call.
                if (dr != null)
                {
                    dr.Close();
                }
                //绑定附件下载链接
                List.GetFile(Number.Text, fujian);
            }

            //填充数据到列表
            DataBindToGridview("order by A.id desc");

        }

        /// <summary>
        /// Sqlsort is appended to the end of each of the six queries, so it must be a complete
        /// ORDER BY clause that uses the alias A, such as "order by A.id desc".
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            string Sql;
            ////采购商品
            Sql="select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(Sql);
            GridView1.DataBind();

            ////采购费用
            Sql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            // Costs use the same product join as the goods grid, so unmatched CpId rows are left
            // out here too.
            GridView2.DataSource = List.GetGrid_Pages_not(Sql);
            GridView2.DataBind();

            ////付款计划
            Sql = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJH] as [A] where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            // Payment plans and payment records join nothing, so every row with a matching CgId is
            // listed.
            GridView3.DataSource = List.GetGrid_Pages_not(Sql);
            GridView3.DataBind();

            //////付款记录
            Sql = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJL] as [A]  where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            GridView4.DataSource = List.GetGrid_Pages_not(Sql);
            GridView4.DataBind();

            //////发票
            Sql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
            // Invoices show their type name from the data-dictionary table, and any invoice whose
            // Leixing matches no entry there is left out.
            GridView5.DataSource = List.GetGrid_Pages_not(Sql);
            GridView5.DataBind();

            //////入库记录
            Sql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as CkName from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
            // Stock receipts show the warehouse name, and a receipt whose CkId matches no
            // warehouse row is left out.
            GridView6.DataSource = List.GetGrid_Pages_not(Sql);
            GridView6.DataBind();
        }

        /// <summary>
        /// Footer and pager rows are skipped, so only the header and data rows get the client-side
        /// hover colour calls.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                
            }
        }

        protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }
        }

        protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }
        }

        protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }
        }

        protected void GridView5_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }
        }

        protected void GridView6_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }
        }
}
}
