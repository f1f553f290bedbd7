/*
 * Lists the customers owned by users that the session user may monitor, narrowed by optional
 * query-string filters and shown in a paged, sortable GridView. Page_Load rejects requests without
 * a session username and, on the first request only, wires the client-side button scripts and
 * binds the grid. CreateMidSql turns the query string into extra AND clauses and sets
 * ViewState["Title"]. DataBindToGridview appends those clauses and an order-by to a fixed query,
 * binds the grid and fills the count and page labels. The current order-by lives in the hidden
 * SortText field, so each paging handler rebinds with CheckSort(SortText.Value) and a freshly
 * built filter.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ixvetro.Public;


namespace mivetia.Fenxi.Customer
{
    public class Customer_list : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView GridView1;
        protected LinkButton btnFirst;
        protected LinkButton btnPrev;
        protected LinkButton btnNext;
        protected LinkButton btnLast;
        protected TextBox GoPage;
        protected Button Button1;
        protected Label CountsLabel;
        protected Label CurrentlyPageLabel;
        protected Label AllPageLabel;
        protected HtmlInputHidden SortText;

        /// <summary>
        /// Shared by every method here to run the list, count and title lookup queries.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        #region 使用相应条件和参数来创建判断的表达式
        /// <summary>
        /// Each filter key present in the query string adds " and A.&lt;column&gt; =
        /// '&lt;value&gt;'", so the keys combine with AND. With no keys the result is empty and
        /// only the base conditions apply. Every matching key overwrites ViewState["Title"], so the
        /// last matched key in this order decides it, with username checked last. Example:
        /// ?ZhongLei=5&amp;DengJi=2 returns " and A.ZhongLei = '5' and A.DengJi = '2'", with the
        /// Title from the DengJi branch. The leading space and "and" are needed because the text is
        /// appended straight after the base WHERE clause.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlWhere = string.Empty;
            if (Request.QueryString["ZhongLei"] != null)
            {
                // The value "0" is compared against the literal '0' directly, without passing
                // through GetFormatStr, and gets a fixed title instead of a TypeCode lookup.
                if (Request.QueryString["ZhongLei"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.ZhongLei = '0'";
                    ViewState["Title"] = "<font color=red>客户种类分析，</font><font color=blue>类型：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.ZhongLei = '" + List.GetFormatStr(Request.QueryString["ZhongLei"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>客户种类分析，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["ZhongLei"].ToString()) + "，</font>";
                }
            }

            if (Request.QueryString["HangYe"] != null)
            {
                if (Request.QueryString["HangYe"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.HangYe = '0'";
                    ViewState["Title"] = "<font color=red>客户行业分析，</font><font color=blue>行业：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.HangYe = '" + List.GetFormatStr(Request.QueryString["HangYe"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>客户行业分析，</font><font color=blue>行业：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["HangYe"].ToString()) + "，</font>";
                }
            }

            if (Request.QueryString["DengJi"] != null)
            {
                if (Request.QueryString["DengJi"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.DengJi = '0'";
                    ViewState["Title"] = "<font color=red>客户关系等级分析，</font><font color=blue>等级：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.DengJi = '" + List.GetFormatStr(Request.QueryString["DengJi"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>客户关系等级分析，</font><font color=blue>等级：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["DengJi"].ToString()) + "，</font>";
                }
            }

            if (Request.QueryString["GuiMo"] != null)
            {
                if (Request.QueryString["GuiMo"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.GuiMo = '0'";
                    ViewState["Title"] = "<font color=red>客户人员规模，</font><font color=blue>规模：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.GuiMo = '" + List.GetFormatStr(Request.QueryString["GuiMo"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>客户人员规模，</font><font color=blue>规模：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["GuiMo"].ToString()) + "，</font>";
                }
            }

            if (Request.QueryString["LaiYuan"] != null)
            {
                if (Request.QueryString["LaiYuan"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.LaiYuan = '0'";
                    ViewState["Title"] = "<font color=red>客户来源分析，</font><font color=blue>来源：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.LaiYuan = '" + List.GetFormatStr(Request.QueryString["LaiYuan"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>客户来源分析，</font><font color=blue>来源：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["LaiYuan"].ToString()) + "，</font>";
                }
            }

            if (Request.QueryString["JieDuan"] != null)
            {
                if (Request.QueryString["JieDuan"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.JieDuan = '0'";
                    ViewState["Title"] = "<font color=red>客户阶段分析，</font><font color=blue>阶段：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.JieDuan = '" + List.GetFormatStr(Request.QueryString["JieDuan"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>客户阶段分析，</font><font color=blue>阶段：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["JieDuan"].ToString()) + "，</font>";
                }
            }

            if (Request.QueryString["JiaZhiPg"] != null)
            {
                if (Request.QueryString["JiaZhiPg"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.JiaZhiPg = '0'";

                    ViewState["Title"] = "<font color=red>客户价值评估分析，</font><font color=blue>价值：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.JiaZhiPg = '" + List.GetFormatStr(Request.QueryString["JiaZhiPg"].ToString()) + "'";

                    // Unlike the earlier keys, the title text here comes from List.AllDataFile
                    // with "1" as its second argument rather than from TypeCode; XinYongDj below
                    // passes "2".
                    ViewState["Title"] = "<font color=red>客户价值评估分析，</font><font color=blue>价值：" + List.AllDataFile(Request.QueryString["JiaZhiPg"].ToString(), "1") + "，</font>";
                }
            }

            if (Request.QueryString["XinYongDj"] != null)
            {
                if (Request.QueryString["XinYongDj"].ToString() == "0")
                {
                    SqlWhere = SqlWhere + " and A.XinYongDj = '0'";

                    ViewState["Title"] = "<font color=red>客户信用等级分析，</font><font color=blue>信用：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.XinYongDj = '" + List.GetFormatStr(Request.QueryString["XinYongDj"].ToString()) + "'";

                    ViewState["Title"] = "<font color=red>客户信用等级分析，</font><font color=blue>信用：" + List.AllDataFile(Request.QueryString["XinYongDj"].ToString(), "2") + "，</font>";
                }
            }
            if (Request.QueryString["username"] != null)
            {
                if (Request.QueryString["username"].ToString() == "0")
                {
                    // For username, "0" selects customers with an empty username rather than the
                    // literal '0' used by the other keys.
                    SqlWhere = SqlWhere + " and A.username = ''";

                    ViewState["Title"] = "<font color=red>客户拥有人分析，</font><font color=blue>员工：未分类，</font>";
                }
                else
                {
                    SqlWhere = SqlWhere + " and A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";

                    // The owner's realname is fetched for the title. If no row matches, Title
                    // keeps whatever an earlier key set, or stays unset.
                    string Sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                    SqlDataReader dr = List.GetList(Sql1);
                    if (dr != null && dr.Read())
                    {
                        ViewState["Title"] = "<font color=red>客户拥有人分析，</font><font color=blue>员工：" + dr["realname"].ToString() + "，</font>";
                    }
                    // Checked separately so the reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }

            return SqlWhere;
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // Response.End stops the page here, so no binding or event handler runs for an expired
            // session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Postbacks skip this step; the sorting and paging handlers rebind the grid
                // themselves.
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(CheckSort(SortText.Value), CreateMidSql());
                }
            }
        }
        /// <summary>
        /// Passes the order-by text through only when it is exactly a leading space, "order by",
        /// one name made of word characters and dots, and an optional " desc". Anything else yields
        /// "", which leaves the query in its default order. Example: " order by A.Name desc" is
        /// returned unchanged, while " order by A.Name, A.id" returns "".
        /// </summary>
        private string CheckSort(string Sqlsort)
        {
            if (Sqlsort != null && Regex.IsMatch(Sqlsort, @"^ order by [\w\.]+( desc)?$"))
            {
                return Sqlsort;
            }
            return "";
        }
        #region 绑定过程控件属性
        /// <summary>
        /// The value returned by each onclick script decides whether that button's postback goes
        /// ahead.
        /// </summary>
        public void BindAttribute()
        {
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion
        //将数据源绑定到GRIDVIEW
        #region 将数据源绑定到GRIDVIEW
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Two joins to qp_crm_DataFile supply the JieDuan and ZhongLei names. Because they are
            // inner joins, they drop customers whose JieDuan or ZhongLei has no matching row.
            // CHARINDEX wraps both the Username and the supervisor's RyUsername list in commas so
            // that only whole entries match. Example: with RyUsername "ab,cd", ",cd," is found in
            // ",ab,cd,", but ",b," is not, even though "ab" contains "b".
            string Sql = "select A.id,A.Name,A.ZhuJiJc,A.Username,A.Realname,A.JieDuan,A.ZhongLei,A.SetTimes,A.UpdateTimes,B.Name as JieDuanName,C.Name as ZhongLeiName from [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0 and "
              + "   CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";

            string strSql = Sql + SqlCreate;

            // Order matters: the base WHERE comes first, then the filter clauses, then the
            // order-by, which must come last.
            string queryDetail = "" + strSql + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(queryDetail);
            GridView1.DataBind();
            // The count query repeats the same joins and conditions without the order-by, so
            // CountsLabel gives the total across all pages.
            string Sql1 = "select count(A.id) from  [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0  and "
              + "   CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";

            string queryAll = Sql1 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(queryAll) + "";
            // PageCount and PageIndex are read after DataBind so they reflect the rows just bound.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

            // Each CommandName holds a 1-based page number that PagerButtonClick turns into a
            // PageIndex by subtracting 1. Example: on the third of five pages (PageIndex 2), Prev
            // gets "2", Next gets "4" and Last gets "5". On the first page Prev stays "1".
            this.btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion
        //在绑定数据行时发生
        #region 在绑定数据行时发生
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows get the hover scripts; footer, pager and other row types are
            // left alone.
            DataControlRowType rowType = e.Row.RowType;
            if (rowType == DataControlRowType.Header || rowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion
        // 排序按钮处理
        #region 排序按钮处理
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortExpression = "";
            // The direction toggles on every sort click and is shared by all columns. The first
            // click gives " desc" and the next click, on any column, gives ascending. Example:
            // clicking Name twice yields " order by Name desc", then " order by Name".
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            sortExpression = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(sortExpression, CreateMidSql());
            // Saved after binding so the paging handlers, which read SortText through CheckSort,
            // keep this order.
            SortText.Value = sortExpression;
        }
        #endregion
        //控件翻页
        #region 控件翻页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a CommandName that does not parse, lands in the catch.
                // The catch shows an alert without rebinding the grid.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(CheckSort(SortText.Value), CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion
        //转到指定的页按钮处理
        #region 转到指定的页按钮处理
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Empty input and out-of-range input each show an alert but still fall through to
                // the rebind below, with the page unchanged. Non-numeric input makes
                // Convert.ToInt32 throw, and the catch rebinds and alerts.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            // Converts the 1-based page number to a PageIndex. Example: with
                            // PageCount 4, "3" becomes index 2. Negative input passes the check
                            // above and is then dropped here by the range test, so the page stays
                            // as it was and no alert is shown.
                            int index = int.Parse(GoPage.Text.Trim()) - 1;
                            if (index >= 0 && index < GridView1.PageCount)
                            {
                                GridView1.PageIndex = index;
                            }
                        }
                    }
                }
                DataBindToGridview(CheckSort(SortText.Value), CreateMidSql());
            }
            catch
            {
                DataBindToGridview(CheckSort(SortText.Value), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
    }
}
