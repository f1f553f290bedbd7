/*
 * Shows one qp_crm_CaiGou record read-only, together with six grids of rows linked to it by CgId.
 * The first load returns the record only when its Username occurs inside the RyUsername text of
 * the qp_crm_JianKong row whose ZgUsername is the current user. It then fills the labels and lists
 * the attachments stored under the record's Number. DataBindToGridview runs on every request that
 * gets past the not-found check, filling all six grids sorted newest first. Each RowDataBound
 * handler adds hover scripts to header and data rows.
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

namespace mivetia.CGGL.Jiankong
{
public class CaiGouST : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected Label GysName;
    protected Label Zhuti;
    protected Label Danhao;
    protected Label Jine;
    protected Label Fenlei;
    protected Label Riqi;
    protected Label Zhuangtai;
    protected Label QianYueKH;
    protected Label QianYueWF;
    protected Label Beizhu;
    protected Label fujian;
    protected Label Realname;
    protected Label NowTimes;
    protected GridView GridView1;
    protected GridView GridView3;
    protected GridView GridView2;
    protected GridView GridView4;
    protected GridView GridView5;
    protected GridView GridView6;
    protected TextBox GysId;
    protected TextBox Number;
    public string fjkey;

    ixvetro.Public.Db List = new ixvetro.Public.Db();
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
            if (!this.IsPostBack)
            {
                // CHARINDEX returns the 1-based position of Username within RyUsername. With
                // RyUsername 'ab,cd' and Username 'cd' it returns 4, which is above 0, so the row
                // is returned. If no qp_crm_JianKong row exists for the current user, the subquery
                // gives NULL and no record comes back.
                string sqlStr = "select * from qp_crm_CaiGou  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and CHARINDEX(Username,(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')) > 0 ";
                SqlDataReader sqlReader = List.GetList(sqlStr);
                if ((sqlReader != null) && (sqlReader.Read()))
                {
                 Number.Text = sqlReader["Number"].ToString();
             GysId.Text = sqlReader["GysId"].ToString();
             // GysId is kept in its own box, while the label shows the supplier name looked up
             // from it.
             GysName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", sqlReader["GysId"].ToString());
             Zhuti.Text = sqlReader["Zhuti"].ToString();
             Riqi.Text = DateTime.Parse(sqlReader["Riqi"].ToString()).ToShortDateString();
             Danhao.Text = sqlReader["Danhao"].ToString();
             Jine.Text = sqlReader["Jine"].ToString();
             Fenlei.Text = List.TypeCode("qp_crm_DataFile", sqlReader["Fenlei"].ToString());
             // Status codes 1, 2 and 3 are swapped for their display texts, and any other value
             // shows as stored.
             Zhuangtai.Text = sqlReader["Zhuangtai"].ToString().Replace("1", "执行中").Replace("2", "结束").Replace("3", "意外终止");
             QianYueKH.Text = sqlReader["QianYueKH"].ToString();
             QianYueWF.Text = sqlReader["QianYueWF"].ToString();
             Beizhu.Text = List.TbToLb(sqlReader["Beizhu"].ToString());
             Realname.Text = sqlReader["Realname"].ToString();
             // NowTimes is parsed and cut to a short date, so a non-date value would throw here.
             NowTimes.Text = DateTime.Parse(sqlReader["NowTimes"].ToString()).ToShortDateString();
            
                }
                else
                {
                    // A missing id and a record the user may not see end up here alike; the reader
                    // is closed, the window is told to close, and returning skips the attachments
                    // and the grids.
                    if (sqlReader != null)
                    {
                        sqlReader.Close();
                    }
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    return;
                }
                if (sqlReader != null)
                {
                    sqlReader.Close();
                }

                        // Attachments are found by the record's Number, the same key used when
                        // files were uploaded for it, and written into the fujian label.
                        List.GetFile(Number.Text, fujian);
            }
            // Sits outside the IsPostBack block, so the grids are rebound on postbacks as well.
            // The order clause is appended unchanged to all six queries, so it may only name
            // columns through alias A.
            DataBindToGridview("order by A.id desc");
        }

    }
    public void DataBindToGridview(string Sqlsort)
    {
        // The CgId filter sits in the ON clause, which for an inner join acts like WHERE; lines
        // whose CpId has no qp_crm_ChangPin row are left out.
        string sqlStr01 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
        GridView1.DataSource = List.GetGrid_Pages_not(sqlStr01);
        GridView1.DataBind();
        // Same join as the first grid, applied to the qp_crm_CaiGouJF rows of this purchase.
        string sqlStr02 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
        GridView2.DataSource = List.GetGrid_Pages_not(sqlStr02);
        GridView2.DataBind();
        // Grids three and four read a single table each, so every row with this CgId appears.
        string sqlStr03 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJH] as [A] where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
        GridView3.DataSource = List.GetGrid_Pages_not(sqlStr03);
        GridView3.DataBind();
        string sqlStr04 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJL] as [A]  where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
        GridView4.DataSource = List.GetGrid_Pages_not(sqlStr04);
        GridView4.DataBind();
        // Rows whose Leixing has no qp_crm_DataFile match are dropped, and the joined Name is
        // shown as LeixingName.
        string sqlStr05 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "'  " + Sqlsort + "";
        GridView5.DataSource = List.GetGrid_Pages_not(sqlStr05);
        GridView5.DataBind();
        // Joining qp_crm_KuFang on CkId supplies CkName, and rows whose CkId has no match are
        // dropped.
        string sqlStr06 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as CkName from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.CgId='" + List.GetFormatStr(Request.QueryString["id"]) + "' " + Sqlsort + "";
        GridView6.DataSource = List.GetGrid_Pages_not(sqlStr06);
        GridView6.DataBind();
    }
    /// <summary>
    /// Only header and data rows get the scripts; footer, pager and other row types fall through
    /// the switch unchanged.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
            case DataControlRowType.Header:
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                break;
        }
    }
    /// <summary>
    /// Identical to the first handler, as are the remaining four.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
            case DataControlRowType.Header:
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                break;
        }
    }
    protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
            case DataControlRowType.Header:
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                break;
        }
    }
    protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
            case DataControlRowType.Header:
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                break;
        }
    }
    protected void GridView5_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
            case DataControlRowType.Header:
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                break;
        }
    }
    protected void GridView6_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
            case DataControlRowType.Header:
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                break;
        }
    }
}
}
