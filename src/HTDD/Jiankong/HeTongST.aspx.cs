/*
 * Shows one contract, chosen by the id query-string value, as read-only labels, with six grids
 * below it. The grids list order lines, technical service, payment plans, payment records, invoice
 * requests and stock-out records. Every query is limited to contracts whose customer's Username
 * appears in the comma-separated RyUsername held in qp_crm_JianKong for the session user as
 * ZgUsername. Page_Load fills the labels on the first load only, but it calls DataBindToGridview
 * on every request that gets past the checks. DataBindToGridview adds the same limit from
 * JianKongHeTongTiaojian to each grid query.
 */
using System;
using System.Web; 
using System.Web.Security; 
using System.Web.UI; 
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using System.Data;

using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using FredCK.FCKeditorV2;
namespace mivetia.HTDD.Jiankong
{
    public partial class HeTongST : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        public string fjkey = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            #region 登陆超时
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            #endregion

            #region 页面初始绑定
            if (!Page.IsPostBack)
            {
                string sqlstrt;

                #region 修改时显示相关信息
                // The commas around both sides make CHARINDEX match whole names only. With
                // RyUsername "u1,u12", the customer user u1 searches ",u1," in ",u1,u12," and
                // matches, while "u" searches ",u," and finds nothing. If no qp_crm_JianKong row
                // exists, the concatenation is NULL and nothing is returned.
                sqlstrt = "select A.* from [qp_crm_HeTong] as [A]  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  and  A.IfDel=0  and  A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader read = List.GetList(sqlstrt);
                // A null reader and an empty result both lead to the not-found branch.
                if (read != null && read.Read())
                {
                   Number.Text = read["Number"].ToString();
                   KhId.Text = read["KhId"].ToString();
                   KhName.Text = List.TypeCode("qp_crm_Customer",read["KhId"].ToString());
                   Zhuti.Text = read["Zhuti"].ToString();
                   Hetonghao.Text = read["Hetonghao"].ToString();
                   Fangshi.Text = List.TypeCode("qp_crm_DataFile", read["Fangshi"].ToString());
                   Jine.Text = read["Jine"].ToString();
                   Fenlei.Text = List.TypeCode("qp_crm_DataFile", read["Fenlei"].ToString());
                   // The codes are replaced in turn: 1 becomes 执行中, 2 becomes 结束 and 3 becomes
                   // 意外终止. The new texts contain no digits, so later Replace calls leave earlier
                   // results alone.
                   Zhuangtai.Text = read["Zhuangtai"].ToString().Replace("1","执行中").Replace("2","结束").Replace("3","意外终止");
                   // DateTime.Parse throws on an empty string, which is what a NULL date gives
                   // here, so these columns must hold a value.
                   KaishiRi.Text = DateTime.Parse(read["KaishiRi"].ToString()).ToShortDateString();
                   JieshuRi.Text = DateTime.Parse(read["JieshuRi"].ToString()).ToShortDateString();
                   QyShijian.Text = DateTime.Parse(read["QyShijian"].ToString()).ToShortDateString();
                   Didian.Text = read["Didian"].ToString();
                   QianYueKH.Text = read["QianYueKH"].ToString();
                   QianYueWF.Text = read["QianYueWF"].ToString();
                   Beizhu.Text = read["Beizhu"].ToString();
                   Realname.Text = read["Realname"].ToString();
                   NowTimes.Text = DateTime.Parse(read["NowTimes"].ToString()).ToShortDateString();
                }
                else
                {
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    if (read != null)
                    {
                        read.Close();
                    }
                    // Returning here also skips DataBindToGridview, so the grids stay empty while
                    // the alert closes the window.
                    return;
                }
                if (read != null)
                {
                    read.Close();
                }
                List.GetFile(Number.Text, fujian);
                #endregion
            }
        // This sits outside the IsPostBack block, so all six grids are re-queried and rebound on
        // every request, postbacks included.
        DataBindToGridview("order by A.id desc");
            #endregion
        }

        #region 绑定表一

        /// <summary>
        /// Sqlsort is appended last and as written, so it must be a complete ORDER BY clause or
        /// empty. Each query takes its contract id from Request.QueryString again rather than from
        /// the labels.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {


            //订单，绑定
            string sqlstr1; 
                // The HtDd test and the appended exists clause sit in the ON clause of an inner
                // join, which filters the same way as a WHERE. Lines whose CpId has no product are
                // left out.
                sqlstr1 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.HtDd='"+List.GetFormatStr(Request.QueryString["id"])+"' "+JianKongHeTongTiaojian()+" "+Sqlsort+"";
                GridView1.DataSource = List.GetGrid_Pages_not(sqlstr1);
                GridView1.DataBind();

            //技术服务，绑定
            string sqlstr2; 
                sqlstr2 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.HtDd='"+List.GetFormatStr(Request.QueryString["id"])+"' "+JianKongHeTongTiaojian()+" "+Sqlsort+"";
                GridView2.DataSource = List.GetGrid_Pages_not(sqlstr2);
                GridView2.DataBind();

            //回款计划，绑定
            string sqlstr3; 
                // This query has no join, so the appended " and exists" extends the WHERE clause
                // instead.
                sqlstr3 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_HuiKuanJH] as [A] where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' "+JianKongHeTongTiaojian()+" "+Sqlsort+"";
                GridView3.DataSource = List.GetGrid_Pages_not(sqlstr3);
                GridView3.DataBind();

            //回款记录，绑定
            string sqlstr4; 
                sqlstr4 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_HuiKuanJL] as [A]  where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' "+JianKongHeTongTiaojian()+"  "+Sqlsort+"";
                GridView4.DataSource = List.GetGrid_Pages_not(sqlstr4);
                GridView4.DataBind();
           
            //开票申请。绑定
            string sqlstr5; 
                // LeixingName comes from qp_crm_DataFile. Requests whose Leixing has no DataFile
                // row do not appear.
                sqlstr5 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' "+JianKongHeTongTiaojian()+"  "+Sqlsort+"";
                GridView5.DataSource = List.GetGrid_Pages_not(sqlstr5);
                GridView5.DataBind();

            //出库 绑定
            string sqlstr6; 
                // CkName comes from qp_crm_KuFang, the same table that fills the warehouse list on
                // the stock-out entry page.
                sqlstr6 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as CkName from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.HtDd='" + List.GetFormatStr(Request.QueryString["id"]) + "' "+JianKongHeTongTiaojian()+" "+Sqlsort+"";
                GridView6.DataSource = List.GetGrid_Pages_not(sqlstr6);
                GridView6.DataBind();
        }

        //合同须属于被监控人员
        private string JianKongHeTongTiaojian()
        {
            // The fragment starts with " and", so it must follow an existing condition. The exists
            // test never refers to A, so it is true or false for the whole grid at once. It shows
            // all matching rows when the contract is visible to the session user, and none when it
            // is not.
            return " and exists (select 1 from [qp_crm_HeTong] as [H] inner join [qp_crm_Customer] as [C] on [H].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and H.IfDel=0 and H.id='" + List.GetFormatStr(Request.QueryString["id"]) + "')";
        }

        #endregion

        #region 绑定 表一
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover script, and footer and pager rows are left
            // alone. The script calls setMouseOverColor and setMouseOutColor by name, so the page
            // must define both functions.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// This repeats GridView1_RowDataBound, as the handlers for grids 3 to 6 do, so any change
        /// to row hover has to be made in all six.
        /// </summary>
        protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView5_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        protected void GridView6_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion
    }
}
