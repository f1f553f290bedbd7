/*
 * Shows one supplier from qp_crm_GongyinShang, chosen by the query-string id and not marked IfDel,
 * with totals and lists drawn from its purchases, and offers edit and delete. Page_Load turns away
 * requests with no session user. On the first request it sets button visibility from the session
 * permission string, wires client scripts and fills the detail labels, and it closes the window if
 * no row matches. Otherwise DataBindToGridview runs on every request: five aggregate queries fill
 * the summary labels, and two grids list contacts and purchases, whose row events add hover
 * scripts and a total for each purchase.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.PublicPage
{
    public partial class GongYinShangMx : System.Web.UI.Page
    {
        /// <summary>
        /// Database helper used for every query, permission check and log entry on this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (Page.IsPostBack == false)
            {
                // Each QuanXianVis call pairs a control with a permission code, which is checked
                // against Session["perstr"].
                List.QuanXianVis(UpdateData, "hhhh1d", Session["perstr"].ToString());
                List.QuanXianVis(DelData, "hhhh1e", Session["perstr"].ToString());
                // JavaScriptStringEncode with quotes turns the id into a quoted script literal, so
                // id 12 gives AddLxr("12") and a missing id gives AddLxr("").
                AddLxr.Attributes["onclick"] = "javascript:return AddLxr(" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"] ?? string.Empty, true) + ");";
                List.QuanXianVis(AddLxr, "hhhh2b", Session["perstr"].ToString());
                AddHtxx.Attributes["onclick"] = "javascript:return AddHtxx(" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"] ?? string.Empty, true) + ");";
                List.QuanXianVis(AddHtxx, "eeee7", Session["perstr"].ToString());
                DelData.Attributes.Add("onclick", "javascript:return zx();");
                string sqllist = "select * from qp_crm_GongyinShang where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0";
                SqlDataReader sqldrlist = List.GetList(sqllist);
                if (sqldrlist != null && sqldrlist.Read())
                {
                    ZhuJi.Text = sqldrlist["ZhuJi"].ToString();
                    Mingcheng.Text = sqldrlist["Mingcheng"].ToString();
                    // Category and grade are stored as ids and turned into text through
                    // List.TypeCode against qp_crm_DataFile.
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", sqldrlist["Fenlei"].ToString());
                    Dengji.Text = List.TypeCode("qp_crm_DataFile", sqldrlist["Dengji"].ToString());
                    JianJie.Text = List.TbToLb(sqldrlist["JianJie"].ToString());
                    GuoJia.Text = sqldrlist["GuoJia"].ToString();
                    Dianhua.Text = sqldrlist["Dianhua"].ToString();
                    Shengfen.Text = sqldrlist["Shengfen"].ToString();
                    Chuanzheng.Text = sqldrlist["Chuanzheng"].ToString();
                    Chengshi.Text = sqldrlist["Chengshi"].ToString();
                    Wangzhi.Text = sqldrlist["Wangzhi"].ToString();
                    YouBian.Text = sqldrlist["YouBian"].ToString();
                    Dizhi.Text = sqldrlist["Dizhi"].ToString();
                    Remark.Text = List.TbToLb(sqldrlist["Remark"].ToString());
                }
                else
                {
                    // The reader is closed here because the return skips the close below. The
                    // return also skips DataBindToGridview, so a missing supplier gets no totals
                    // or grids.
                    if (sqldrlist != null) sqldrlist.Close();
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    return;
                }
                if (sqldrlist != null)
                {
                    sqldrlist.Close();
                }
            }
            // This is called on postbacks as well, so the totals and grids are queried again on
            // every request.
            DataBindToGridview();
        }
        public void DataBindToGridview()
        {
            //合同额
            string sql1 = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0 and A.IfDel=0";
            // A SUM without GROUP BY returns one row even when nothing matches, and its NULL reads
            // back as an empty string, which is shown as "0.00". Because of the inner join, only
            // purchases whose Fenlei matches a qp_crm_DataFile row are counted.
            SqlDataReader sqldr1 = List.GetList(sql1);
            if (sqldr1.Read())
            {

                try
                {
                    if (sqldr1["AllShuliang"].ToString() == "")
                    {
                        Htje.Text = "0.00";
                    }
                    else
                    {
                        // The N format adds group separators and two decimals in the current
                        // culture, so 12345.6 becomes "12,345.60" under en-US.
                        Htje.Text = string.Format("{0:N}", sqldr1["AllShuliang"]);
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
            }
            sqldr1.Close();

            // Planned payments reach the supplier through their purchase via CgId, and here only
            // the supplier's IfDel is filtered, not the purchase's.
            string sql2 = "select sum(A.Jine) as AllShuliang from  [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader sqldr2 = List.GetList(sql2);
            if (sqldr2.Read())
            {

                try
                {
                    if (sqldr2["AllShuliang"].ToString() == "")
                    {
                        Hkjh.Text = "0.00";
                    }
                    else
                    {
                        Hkjh.Text = string.Format("{0:N}", sqldr2["AllShuliang"]);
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
            }
            sqldr2.Close();

            // Uses the same path and filters as the planned-payment total, summing the rows of
            // qp_crm_FuKuanJL.
            string sql3 = "select sum(A.Jine) as AllShuliang from  [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader sqldr3 = List.GetList(sql3);
            if (sqldr3.Read())
            {

                try
                {
                    if (sqldr3["AllShuliang"].ToString() == "")
                    {
                        Yhk.Text = "0.00";
                    }
                    else
                    {
                        Yhk.Text = string.Format("{0:N}", sqldr3["AllShuliang"]);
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
            }
            sqldr3.Close();

            // Invoices count only when their Leixing matches a qp_crm_DataFile row.
            string sql4 = "select sum(A.Jine) as AllShuliang from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader sqldr4 = List.GetList(sql4);
            if (sqldr4.Read())
            {

                try
                {
                    if (sqldr4["AllShuliang"].ToString() == "")
                    {
                        Ykp.Text = "0.00";
                    }
                    else
                    {
                        Ykp.Text = string.Format("{0:N}", sqldr4["AllShuliang"]);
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
            }
            sqldr4.Close();

            // Sums the quantity column Shuliang rather than Jine, over rows joined to both a
            // product and a purchase, and shows it with the same N format.
            string sql5 = "select sum(A.Shuliang) as AllShuliang from [qp_crm_CaiGouJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            SqlDataReader sqldr5 = List.GetList(sql5);
            if (sqldr5.Read())
            {

                try
                {
                    if (sqldr5["AllShuliang"].ToString() == "")
                    {
                        Yfh.Text = "0.00";
                    }
                    else
                    {
                        Yfh.Text = string.Format("{0:N}", sqldr5["AllShuliang"]);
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
            }
            sqldr5.Close();




            // Contacts are matched by KhId and ordered by Leixing, descending.
            string sqllist1 = "select A.ID,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.Leixing from [qp_crm_GongyinShangLxr] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by Leixing desc";
            GridView1.DataSource = List.GetGrid_Pages_not(sqllist1);
            GridView1.DataBind();
            // Purchases are listed newest id first, with the category name and the supplier's
            // ZhuJi joined in as FenleiName and GysName.
            string sqllist2 = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.GysId,A.Riqi,A.Jine,A.Fenlei,A.Zhuangtai,B.Name as FenleiName,C.ZhuJi as GysName from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and  GysId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView8.DataSource = List.GetGrid_Pages_not(sqllist2);
            GridView8.DataBind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows get the hover scripts, and other row types are left alone.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The CommandArgument is written into the call without quotes, so a numeric value
                // such as 7 yields ShowLxr(7).
                LinkButton LiteralChaKan = (LinkButton)e.Row.FindControl("ChaKan"); LiteralChaKan.Attributes.Add("onclick", "javascript:ShowLxr(" + LiteralChaKan.CommandArgument + ")");
            }
        }
        protected void GridView8_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton LiteralChaKan = (LinkButton)e.Row.FindControl("ChaKan"); LiteralChaKan.Attributes.Add("onclick", "javascript:ShowHtxx(" + LiteralChaKan.CommandArgument + ")"); 
                // For each purchase row, the id in the Lid label drives its own sum over
                // qp_crm_FuKuanJL, so a grid of n purchases runs n extra queries.
                Label LiteralHid = (Label)e.Row.FindControl("Lid"); Label Literal3 = (Label)e.Row.FindControl("Label2");
                string sql3 = "select sum(Jine) as AllShuliang from [qp_crm_FuKuanJL]  where CgId='"+LiteralHid.Text+"'";
                SqlDataReader sqldr3 = List.GetList(sql3);
                if (sqldr3 != null && sqldr3.Read())
                {
                    if (sqldr3["AllShuliang"].ToString() == "")
                    {
                        Literal3.Text = "0";
                    }
                    else
                    {
                        // This total is shown as raw database text without N formatting, and as
                        // "0" when there are no payments.
                        Literal3.Text = sqldr3["AllShuliang"].ToString();
                    }
                }
                else
                {
                    Literal3.Text = "0";
                }
                if (sqldr3 != null)
                {
                    sqldr3.Close();
                }
            }
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The edit page receives the same id.
            Response.Redirect("GongYinShangMx_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            // The supplier row is deleted outright rather than flagged through IfDel, which the
            // queries above filter on.
            string sql2 = "  Delete from qp_crm_GongyinShang  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sql2);
            // Mingcheng.Text still holds the name bound on the first request, so the log entry
            // names the supplier.
            List.InsertLog("删除供应商[" + Mingcheng.Text + "]", "供应商");
            // The opener is reloaded before this window closes, so the window that opened this
            // page is refreshed.
            Response.Write("<script language=javascript>alert('删除成功！');window.opener.location.reload();window.close();</script>");
        
        }
    }
}
