/*
 * Shows a read-only detail view of one customer record to a logged-in user the record has been
 * shared with. The record is picked by the id query-string value. Page_Load first requires
 * Session["username"]. On the first request it loads the customer row, fills the labels and lists
 * attachments; on postbacks it only re-checks access through IsCustomerShared. Both paths then
 * call DataBindToGridview, which fills five totals and twelve grids of related records keyed by
 * the same customer id, and the twelve RowDataBound handlers add the same hover script to grid
 * rows.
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

namespace mivetia.PublicPage
{
    public partial class CustomerMxGX_zd : System.Web.UI.Page
    {
        /// <summary>
        /// Single data-access helper shared by every method of this page instance; all queries,
        /// code lookups, attachment listing and grid sources go through it, and every concatenated
        /// request value passes through its GetFormatStr first.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Runs on each request in this order: session check, then either the record load or the
        /// access re-check, then grid binding. Each failure path ends before any grid is bound.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user there is no name to test against the sharing list. The page
            // writes a script that alerts and moves the parent window to the main page, and
            // Response.End stops the request so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Record fields are read only on the first request; on postbacks the labels keep
                // the text set here through view state.
                if (!this.Page.IsPostBack)
                {
                    // Matches only a row that is not deleted, has Sharing 2, and lists the user's
                    // name as a whole entry in the comma-separated SharingUserZd. Both sides are
                    // wrapped in commas: for user li and list wang,li the test looks for ,li,
                    // inside ,wang,li, and finds it. For list lily it looks for ,li, in ,lily, and
                    // does not.
                    string sql = "select * from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0 and ((CHARINDEX(',"+List.GetFormatStr(Session["username"].ToString())+",',','+SharingUserZd+',')   >   0  and Sharing=2))";
                    SqlDataReader myReader = List.GetList(sql);
                    // The null test covers GetList returning no reader; a missing, deleted or
                    // unshared record falls to the else branch.
                    if (myReader != null && myReader.Read())
                    {
                        Number.Text = myReader["Number"].ToString();
                        Name.Text = myReader["Name"].ToString();
                        ZhuJiJc.Text = myReader["ZhuJiJc"].ToString();
                        // Each Replace acts on the whole string, so a stored 1, 2 or 3 is shown as
                        // 高, 中 or 低. For example, 2 passes the first Replace unchanged and becomes
                        // 中 on the second.
                        JiaZhiPg.Text = myReader["JiaZhiPg"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");
                        XinYongDj.Text = myReader["XinYongDj"].ToString().Replace("1", "高").Replace("2", "中").Replace("3", "低");
                        // These six columns hold ids into qp_crm_DataFile, and List.TypeCode is
                        // given that table name and the id to produce the text shown.
                        ZhongLei.Text = List.TypeCode("qp_crm_DataFile", myReader["ZhongLei"].ToString());
                        HangYe.Text = List.TypeCode("qp_crm_DataFile", myReader["HangYe"].ToString());
                        DengJi.Text = List.TypeCode("qp_crm_DataFile", myReader["DengJi"].ToString());
                        GuiMo.Text = List.TypeCode("qp_crm_DataFile", myReader["GuiMo"].ToString());
                        LaiYuan.Text = List.TypeCode("qp_crm_DataFile", myReader["LaiYuan"].ToString());
                        JieDuan.Text = List.TypeCode("qp_crm_DataFile", myReader["JieDuan"].ToString());
                        // JianJie and Remark go through List.TbToLb instead of being copied as-is
                        // like the plain text columns below.
                        JianJie.Text = List.TbToLb(myReader["JianJie"].ToString());
                        GuoJia.Text = myReader["GuoJia"].ToString();
                        Dianhua.Text = myReader["Dianhua"].ToString();
                        Shengfen.Text = myReader["Shengfen"].ToString();
                        Chuanzheng.Text = myReader["Chuanzheng"].ToString();
                        Chengshi.Text = myReader["Chengshi"].ToString();
                        Wangzhi.Text = myReader["Wangzhi"].ToString();
                        YouBian.Text = myReader["YouBian"].ToString();
                        Dizhi.Text = myReader["Dizhi"].ToString();
                        Remark.Text = List.TbToLb(myReader["Remark"].ToString());
                        // Maps the stored sharing flag 1 or 2 to its display text in the same
                        // chained-Replace way as the ratings above.
                        Sharing.Text = myReader["Sharing"].ToString().Replace("1", "未共享").Replace("2", "已共享");
                        if (myReader["Sharing"].ToString() == "1")
                        {
                            // Stores a style string in ViewState so it survives postbacks along
                            // with the rest of the page state.
                            ViewState["Sharing"] = "display: none";
                        }
                        SharingNameZd.Text = myReader["SharingNameZd"].ToString();
                        SharingNameKx.Text = myReader["SharingNameKx"].ToString();
                    }
                    else
                    {
                        // Closes the reader before returning so it is not left open when no row
                        // was read.
                        if (myReader != null) myReader.Close();
                        Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                        // Returning here skips the attachment listing and DataBindToGridview, so a
                        // missing record leaves every grid unbound.
                        return;
                    }
                    if (myReader != null) myReader.Close();

                    // Runs after the reader is closed and uses Number.Text, which was filled from
                    // the record above, so it must stay after that assignment; the result goes
                    // into the fujian label.
                    List.GetFile(Number.Text, fujian);
                }
                else if (!IsCustomerShared())
                {
                    // On a postback the record may have been unshared or deleted since the first
                    // load. Access is therefore re-checked before any grid is rebound, and a
                    // failed check stops here.
                    Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
                    return;
                }
                // Reached after a found record on the first load and on every postback that passes
                // the re-check, so the grids are rebuilt from the database on every request.
                DataBindToGridview();
            }
        }


        /// <summary>
        /// Repeats the first-load filter but selects only id, so it just tells whether the current
        /// user still has a shared, undeleted record with that id.
        /// </summary>
        private bool IsCustomerShared()
        {
            string sql = "select id from qp_crm_Customer where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  IfDel=0 and ((CHARINDEX(',"+List.GetFormatStr(Session["username"].ToString())+",',','+SharingUserZd+',')   >   0  and Sharing=2))";
            SqlDataReader reader = List.GetList(sql);
            // Read returns true only if at least one row matched; a null reader counts as not
            // found.
            bool found = reader != null && reader.Read();
            if (reader != null) reader.Close();
            return found;
        }

        // 将数据绑定到 GridView
        public void DataBindToGridview()
        {


            // Sums jine over the customer's undeleted contracts. The inner join to qp_crm_DataFile
            // leaves out any contract whose Fenlei has no matching row there.
            string sql_Htje = "select sum(A.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader reader_Htje = List.GetList(sql_Htje);
            if (reader_Htje.Read())
            {
                try
                {
                    // SUM over no rows yields NULL, which ToString turns into an empty string, so
                    // a customer with no contracts shows 0.00.
                    if (reader_Htje["AllShuliang"].ToString() == "")
                    {
                        Htje.Text = "0.00";
                    }
                    else
                    {
                        // The N format uses the current culture's grouping and decimal digits;
                        // under en-US a sum of 12345.5 is shown as 12,345.50.
                        Htje.Text = string.Format("{0:N}", reader_Htje["AllShuliang"]);
                    }
                }
                catch
                {
                    // Any exception while reading or formatting the value also falls back to 0.00.
                    Htje.Text = "0.00";
                }
            }
            else
            {
                Htje.Text = "0.00";
            }
            reader_Htje.Close();


            // Uses the same contract filter, joined to qp_crm_HuiKuanJH rows whose HtDd equals the
            // contract id, and sums their jine; rows of that table get no IfDel test.
            string sql_Hkjh = "select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HuiKuanJH] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader reader_Hkjh = List.GetList(sql_Hkjh);
            // Each remaining total follows the same pattern: no row or an empty sum gives 0.00,
            // otherwise the N-formatted value.
            if (reader_Hkjh.Read())
            {
                if (reader_Hkjh["AllShuliang"].ToString() == "")
                {
                    Hkjh.Text = "0.00";
                }
                else
                {
                    Hkjh.Text = string.Format("{0:N}", reader_Hkjh["AllShuliang"]);
                }
            }
            else
            {
                Hkjh.Text = "0.00";
            }
            reader_Hkjh.Close();


            // Sums jine of qp_crm_KaiPiao rows linked through HtDd to the customer's undeleted
            // contracts.
            string sql_Ykp = "select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_KaiPiao] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader reader_Ykp = List.GetList(sql_Ykp);
            if (reader_Ykp.Read())
            {
                if (reader_Ykp["AllShuliang"].ToString() == "")
                {
                    Ykp.Text = "0.00";
                }
                else
                {
                    Ykp.Text = string.Format("{0:N}", reader_Ykp["AllShuliang"]);
                }
            }
            else
            {
                Ykp.Text = "0.00";
            }
            reader_Ykp.Close();


            // This total sums the Shuliang column of qp_crm_HeTongJF instead of jine, but is still
            // shown with the N format and a 0.00 fallback.
            string sql_Yfh = "select sum(D.Shuliang) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HeTongJF] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader reader_Yfh = List.GetList(sql_Yfh);
            if (reader_Yfh.Read())
            {
                if (reader_Yfh["AllShuliang"].ToString() == "")
                {
                    Yfh.Text = "0.00";
                }
                else
                {
                    Yfh.Text = string.Format("{0:N}", reader_Yfh["AllShuliang"]);
                }
            }
            else
            {
                Yfh.Text = "0.00";
            }
            reader_Yfh.Close();



            // Sums jine of qp_crm_HuiKuanJL rows for the same contracts; here a null reader is
            // also handled and shown as 0.00.
            string sql_Yhk = "select sum(D.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  inner join [qp_crm_HuiKuanJL] as [D] on [A].[id] = [D].HtDd  where  C.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and  C.IfDel=0  and A.IfDel=0";
            SqlDataReader reader_Yhk = List.GetList(sql_Yhk);
            if (reader_Yhk != null && reader_Yhk.Read())
            {
                if (reader_Yhk["AllShuliang"].ToString() == "")
                {
                    Yhk.Text = "0.00";
                }
                else
                {
                    Yhk.Text = string.Format("{0:N}", reader_Yhk["AllShuliang"]);
                }
            }
            else
            {
                Yhk.Text = "0.00";
            }
            if (reader_Yhk != null) reader_Yhk.Close();



            // Each grid below is filtered only by KhId and bound from List.GetGrid_Pages_not. All
            // are ordered by id descending except this one, which orders contact rows by Leixing
            // descending.
            string sql1 = "select A.ID,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.Leixing,A.Username as AUsername,A.Realname as ARealname from [qp_crm_CustomerLxr] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by Leixing desc";
            GridView1.DataSource = List.GetGrid_Pages_not(sql1);
            GridView1.DataBind();

            string sql2 = "select A.ID,A.Shijian,A.jine,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname from [qp_crm_FeiYong] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
            GridView2.DataSource = List.GetGrid_Pages_not(sql2);
            GridView2.DataBind();


            // The inner join keeps only qp_crm_DuiShou rows whose Nengli id exists in
            // qp_crm_DataFile, and that row's Name becomes NengliName.
            string sql3 = "select A.id,A.Mingcheng,A.Baojia,A.Nengli,A.Username as AUsername,A.Realname as ARealname,B.Name as NengliName from [qp_crm_DuiShou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Nengli] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView3.DataSource = List.GetGrid_Pages_not(sql3);
            GridView3.DataBind();


            // The same lookup join on Leixing supplies LeixingName; rows without a matching
            // qp_crm_DataFile id are omitted.
            string sql4 = "select A.id,A.Zhuti,A.Lxr,A.Shijian,A.Zhuangtai,A.Username as AUsername,A.Realname as ARealname,A.Leixing,B.Name as LeixingName from [qp_crm_RenWu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id   where A.KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView4.DataSource = List.GetGrid_Pages_not(sql4);
            GridView4.DataBind();


            string sql5 = "select A.ID,A.Zhuti,A.Lxr,A.Shijian,A.CyName,A.Username as AUsername,A.Realname as ARealname from [qp_crm_JiaoWang] as [A] where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by id desc";
            GridView5.DataSource = List.GetGrid_Pages_not(sql5);
            GridView5.DataBind();


            // datediff(dd, JdShijian, getdate()) counts day boundaries crossed since JdShijian and
            // returns it as JdTl. A JdShijian three days before today yields 3.
            string sql6 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.QdRiqi,A.Keneng,A.Jieduan,A.Zhuangtai,A.Jieduan,datediff(dd,JdShijian,getdate()) as JdTl,B.Name as JieduanName from [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView6.DataSource = List.GetGrid_Pages_not(sql6);
            GridView6.DataBind();


            // Joins qp_crm_ChangPin on CpId so each row carries that table's Mingcheng as CpName.
            string sql7 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.CpId,A.Shijian,A.Baojia,B.Mingcheng as CpName from [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView7.DataSource = List.GetGrid_Pages_not(sql7);
            GridView7.DataBind();


            string sql8 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Zhuangtai,A.KaishiRi,A.JieshuRi,A.Jine,A.HtDd,B.Name as FenleiName from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView8.DataSource = List.GetGrid_Pages_not(sql8);
            GridView8.DataBind();


            // qp_crm_DataFile is joined twice, as B for Fenlei and D for Fangshi, giving two name
            // columns; a row appears only if both ids match.
            string sql9 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Fenlei,A.Fangshi,A.KaishiSj,A.Zhixingren,A.Zhuangtai,A.JieshuSj,B.Name as FenleiName,D.Name as FangshiName from [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView9.DataSource = List.GetGrid_Pages_not(sql9);
            GridView9.DataBind();


            string sql10 = "select A.id,A.Zhuti,A.Username as AUsername,A.Realname as ARealname,A.KhId,A.Jiedai,A.Shijian,A.Chengdu,A.Jieguo,A.JieshuSj,A.Fenlei,B.Name as FenleiName from [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView10.DataSource = List.GetGrid_Pages_not(sql10);
            GridView10.DataBind();


            // A.Realname is selected twice, once aliased ARealname and once under its own name.
            string sql11 = "select A.id,A.KhId,A.Username as AUsername,A.Realname as ARealname,A.Lxr,A.Zhuti,A.Shijian,A.Zhixingren,A.Realname from [qp_crm_GuanHuai] as [A]   where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView11.DataSource = List.GetGrid_Pages_not(sql11);
            GridView11.DataBind();


            // Selects every column of qp_crm_Jishiben plus the same aliased user columns the other
            // grids provide.
            string sql12 = "select A.*,A.Username as AUsername,A.Realname as ARealname from [qp_crm_Jishiben] as [A]  where KhId='" + List.GetFormatStr(Request.QueryString["id"]) + "' order by A.id desc";
            GridView12.DataSource = List.GetGrid_Pages_not(sql12);
            GridView12.DataBind();


        }

        /// <summary>
        /// Handles each row as GridView1 binds. Header and data rows get handlers calling
        /// setMouseOverColor and setMouseOutColor, which must exist in the page's client script.
        /// Footer, pager and other row types are left alone.
        /// </summary>
        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Gives the qp_crm_FeiYong rows in GridView2 the same hover handlers, header included.
        /// </summary>
        protected void GridView2_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_DuiShou rows bound to GridView3.
        /// </summary>
        protected void GridView3_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_RenWu rows bound to GridView4.
        /// </summary>
        protected void GridView4_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_JiaoWang rows bound to GridView5.
        /// </summary>
        protected void GridView5_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_JiHui rows bound to GridView6.
        /// </summary>
        protected void GridView6_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_BaoJia rows bound to GridView7.
        /// </summary>
        protected void GridView7_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_HeTong rows bound to GridView8.
        /// </summary>
        protected void GridView8_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_KeFu rows bound to GridView9.
        /// </summary>
        protected void GridView9_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_TouSu rows bound to GridView10.
        /// </summary>
        protected void GridView10_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_GuanHuai rows bound to GridView11.
        /// </summary>
        protected void GridView11_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Same hover wiring for the qp_crm_Jishiben rows bound to GridView12, the last grid filled
        /// by DataBindToGridview.
        /// </summary>
        protected void GridView12_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
    }
}
