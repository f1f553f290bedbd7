/*
 * Shows one customer, chosen by the id query-string value, on a read-only detail page. The page
 * has three parts: that customer's fields from qp_crm_Customer, five totals over the customer's
 * qp_crm_HeTong rows, and twelve grids of related records keyed by KhId. Page_Load first requires
 * a username in the session. On the first request it then fills the labels and the attachment
 * list. DataBindToGridview re-runs every total and grid query on each request. The twelve
 * RowDataBound handlers all add the same hover scripts to header and data rows.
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

namespace mivetia.PublicPage
{
    public partial class CustomerMxHs : System.Web.UI.Page
    {
        /// <summary>
        /// Shared data helper used for every query, reader, lookup and attachment call on this
        /// page.
        /// </summary>
        Db List = new Db();


        protected void Page_Load(object sender, EventArgs e)
        {
            // With no username in the session, the page alerts that the login has timed out, sends
            // the parent window to the main page and ends the response, so no query runs.
            if (Session["username"] == null) { Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); Response.End(); return; }
            if (!(this.Page.IsPostBack))
            {
                string sql;
                // The record is read only on the first request; the labels keep the values they
                // were given here across later postbacks.
                sql = "select * from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(sql);
                // A null reader and a query that returns no row both fall into the not-found
                // branch below.
                if (dr != null && dr.Read())
                {
                    Number.Text = dr["Number"].ToString();
                    Name.Text = dr["Name"].ToString();
                    ZhuJiJc.Text = dr["ZhuJiJc"].ToString();
                    // Digit codes become text through chained Replace calls: 1 becomes 高, 2
                    // becomes 中 and 3 becomes 低. For example, a stored "2" displays as 中.
                    JiaZhiPg.Text = dr["JiaZhiPg"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");
                    XinYongDj.Text = dr["XinYongDj"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");

                    // For each of these six columns, the stored value is passed to TypeCode
                    // together with the table name qp_crm_DataFile, and the returned text is
                    // shown.
                    ZhongLei.Text = List.TypeCode("qp_crm_DataFile", dr["ZhongLei"].ToString());
                    HangYe.Text = List.TypeCode("qp_crm_DataFile", dr["HangYe"].ToString());
                    DengJi.Text = List.TypeCode("qp_crm_DataFile", dr["DengJi"].ToString());
                    GuiMo.Text = List.TypeCode("qp_crm_DataFile", dr["GuiMo"].ToString());
                    LaiYuan.Text = List.TypeCode("qp_crm_DataFile", dr["LaiYuan"].ToString());
                    JieDuan.Text = List.TypeCode("qp_crm_DataFile", dr["JieDuan"].ToString());
                    // JianJie and Remark pass through TbToLb before display, unlike the plain
                    // contact fields below.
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
                    // A Sharing value of 1 displays as 未共享, and 2 displays as 已共享.
                    Sharing.Text = dr["Sharing"].ToString().Replace("1", "未共享").Replace("2", "已共享");
                    // Only when Sharing is 1 is the style text display: none stored in ViewState
                    // under Sharing; for any other value the entry stays unset.
                    if (dr["Sharing"].ToString() == "1") { ViewState["Sharing"] = "display: none"; }


                    SharingNameZd.Text = dr["SharingNameZd"].ToString();
                    SharingNameKx.Text = dr["SharingNameKx"].ToString();
                }
                else
                {
                    // The reader is closed here because the return skips the close further down.
                    // That return also skips the attachment call and DataBindToGridview for this
                    // request.
                    if (dr != null) dr.Close();
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    return;
                }
                if (dr != null)
                {
                    dr.Close();
                }



                // This call must come after the reader block, because Number.Text is only filled
                // from the record there; the fujian label is passed along with it.
                List.GetFile(Number.Text, fujian);
            }
            // On the first request this is reached only when a record was found, because the
            // not-found branch returns before it.
            DataBindToGridview();
        }
        /// <summary>
        /// Runs five sum queries and then twelve list queries, one after another, on the shared
        /// helper. Each one is filtered by the id query-string value. Every reader is closed before
        /// the next GetList call, so only one reader is open at a time.
        /// </summary>
        public void DataBindToGridview()
        {
            string sql;

            #region 业绩统计

            // Sums A.jine over the customer's non-deleted qp_crm_HeTong rows. Because of the inner
            // join on qp_crm_DataFile, a row whose Fenlei has no match there is not counted.
            sql = @"select sum(A.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'   and A.IfDel=0";
            SqlDataReader rs = List.GetList(sql);
            if (rs.Read())
            {
                try
                {
                    // SUM over no rows returns a single NULL, which ToString renders as an empty
                    // string; that case is shown as 0.00.
                    if (rs["AllShuliang"].ToString() == "")
                    {
                        Htje.Text = "0.00";
                    }
                    else
                    {
                        // The {0:N} format adds group separators and two decimals for the current
                        // culture; for example, 12345.5 shows as 12,345.50.
                        Htje.Text = string.Format("{0:N}", rs["AllShuliang"]);
                    }
                }
                catch
                {
                    // Only this first total is wrapped in try; any error while reading or
                    // formatting it is shown as 0.00.
                    Htje.Text = "0.00";
                }
            }
            else
            {
                Htje.Text = "0.00";
            }
            rs.Close();
            // Sums jine of qp_crm_HuiKuanJH rows linked to the customer's qp_crm_HeTong rows
            // through HtDd. Empty and missing results become 0.00 as above.
            sql = @"select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HuiKuanJH] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'   and A.IfDel=0";
            rs = List.GetList(sql);
            if (rs.Read())
            {
                if (rs["AllShuliang"].ToString() == "")
                {
                    Hkjh.Text = "0.00";
                }
                else
                {
                    Hkjh.Text = string.Format("{0:N}", rs["AllShuliang"]);
                }
            }
            else
            {
                Hkjh.Text = "0.00";
            }
            rs.Close();
            // Same pattern as above, summing jine of qp_crm_KaiPiao rows linked through HtDd.
            sql = @"select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_KaiPiao] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'   and A.IfDel=0";
            rs = List.GetList(sql);
            if (rs.Read())
            {
                if (rs["AllShuliang"].ToString() == "")
                {
                    Ykp.Text = "0.00";
                }
                else
                {
                    Ykp.Text = string.Format("{0:N}", rs["AllShuliang"]);
                }
            }
            else
            {
                Ykp.Text = "0.00";
            }
            rs.Close();

            // This total sums D.Shuliang rather than jine, from qp_crm_HeTongJF, and still formats
            // it with two decimals.
            sql = @"select sum(D.Shuliang) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HeTongJF] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'   and A.IfDel=0";
            rs = List.GetList(sql);
            if (rs.Read())
            {
                if (rs["AllShuliang"].ToString() == "")
                {
                    Yfh.Text = "0.00";
                }
                else
                {
                    Yfh.Text = string.Format("{0:N}", rs["AllShuliang"]);
                }
            }
            else
            {
                Yfh.Text = "0.00";
            }
            rs.Close();

            // Here a null reader also shows 0.00, and Close is called only when rs is not null.
            sql = @"select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HuiKuanJL] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'   and A.IfDel=0";
            rs = List.GetList(sql);
            if (rs != null && rs.Read())
            {
                if (rs["AllShuliang"].ToString() == "")
                {
                    Yhk.Text = "0.00";
                }
                else
                {
                    Yhk.Text = string.Format("{0:N}", rs["AllShuliang"]);
                }
            }
            else
            {
                Yhk.Text = "0.00";
            }
            if (rs != null)
            {
                rs.Close();
            }

            #endregion


            #region 联系人
            // Each grid below is bound straight from GetGrid_Pages_not with the customer id as its
            // KhId filter. Contact rows are ordered by Leixing descending, while the other grids
            // list the newest id first.
            sql = @"select A.ID,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.Leixing,A.Username as AUsername,A.Realname as ARealname from [qp_crm_CustomerLxr] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by Leixing desc";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
            #endregion

            #region 费用
            sql = @"select A.ID,A.Shijian,A.jine,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname from [qp_crm_FeiYong] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
            GridView2.DataSource = List.GetGrid_Pages_not(sql);
            GridView2.DataBind();
            #endregion

            #region 对手
            // Rows are joined to qp_crm_DataFile on Nengli to supply NengliName, so a row whose
            // Nengli has no match there is not listed.
            sql = @"select A.id,A.Mingcheng,A.Baojia,A.Nengli,A.Username as AUsername,A.Realname as ARealname,B.Name as NengliName from [qp_crm_DuiShou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Nengli] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView3.DataSource = List.GetGrid_Pages_not(sql);
            GridView3.DataBind();
            #endregion

            #region 任务
            sql = @"select A.id,A.Zhuti,A.Lxr,A.Shijian,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname,A.Leixing,B.Name as LeixingName from [qp_crm_RenWu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView4.DataSource = List.GetGrid_Pages_not(sql);
            GridView4.DataBind();
            #endregion


            #region 交往
            sql = @"select A.ID,A.Zhuti,A.Lxr,A.Shijian,A.CyName,A.Username as AUsername,A.Realname as ARealname from [qp_crm_JiaoWang] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
            GridView5.DataSource = List.GetGrid_Pages_not(sql);
            GridView5.DataBind();
            #endregion

            #region 机会
            // JdTl counts the day boundaries crossed from JdShijian to now. For example, a
            // JdShijian of 23:00 yesterday gives 1 at 01:00 today.
            sql = @"select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.QdRiqi,A.Keneng,A.Jieduan,A.Zhuangtai,A.Jieduan,datediff(dd,JdShijian,getdate()) as JdTl,B.Name as JieduanName from [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView6.DataSource = List.GetGrid_Pages_not(sql);
            GridView6.DataBind();
            #endregion

            #region 报价
            // CpName comes from qp_crm_ChangPin through CpId; rows without a matching product are
            // not listed.
            sql = @"select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.CpId,A.Shijian,A.Baojia,B.Mingcheng as CpName from [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView7.DataSource = List.GetGrid_Pages_not(sql);
            GridView7.DataBind();
            #endregion

            #region 合同
            sql = @"select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Zhuangtai,A.KaishiRi,A.JieshuRi,A.Jine,A.HtDd,B.Name as FenleiName from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView8.DataSource = List.GetGrid_Pages_not(sql);
            GridView8.DataBind();
            #endregion

            #region 客服
            // qp_crm_DataFile is joined twice, as B and D, so that Fenlei and Fangshi each get
            // their own name column. Both must match for a row to appear.
            sql = @"select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Fangshi,A.KaishiSj,A.Zhixingren,A.Zhuangtai,A.JieshuSj,B.Name as FenleiName,D.Name as FangshiName from [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView9.DataSource = List.GetGrid_Pages_not(sql);
            GridView9.DataBind();
            #endregion

            #region 投诉
            sql = @"select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Jiedai,A.Shijian,A.Chengdu,A.Jieguo,A.JieshuSj,A.Fenlei,B.Name as FenleiName from [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView10.DataSource = List.GetGrid_Pages_not(sql);
            GridView10.DataBind();
            #endregion

            #region 关怀
            sql = @"select A.id,A.KhId,A.Username as AUsername,A.Realname as ARealname,A.Lxr,A.Zhuti,A.Shijian,A.Zhixingren,A.Realname from [qp_crm_GuanHuai] as [A]   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView11.DataSource = List.GetGrid_Pages_not(sql);
            GridView11.DataBind();
            #endregion

            #region 记事本
            // A.* already returns Username and Realname; the aliases add copies named AUsername
            // and ARealname, matching the column names the other grids use.
            sql = @"select A.*,A.Username as AUsername,A.Realname as ARealname from [qp_crm_Jishiben] as [A]  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView12.DataSource = List.GetGrid_Pages_not(sql);
            GridView12.DataBind();
            #endregion
        }

        /// <summary>
        /// Header and data rows get scripts that call setMouseOverColor and setMouseOutColor on the
        /// row, while footer, pager and other row types are left unchanged. Each of the eleven
        /// handlers below does the same for its own grid.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView5_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView6_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView7_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView8_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView9_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView10_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView11_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView12_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
    }
}
