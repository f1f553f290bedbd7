/*
 * Shows a paged, sortable grid of customers, limited to the users that the logged-in user oversees
 * and narrowed by criteria from the query string. CreateMidSql turns the Key parameter (1–8) into
 * extra SQL conditions and stores an HTML heading in ViewState["Title"]. DataBindToGridview adds
 * that suffix to a fixed base query and to a matching count query, then fills the grid, the labels
 * and the pager buttons. Sorting and paging postbacks rebuild the criteria from the query string
 * again, and reuse the current order-by clause kept in the hidden SortText field.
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
namespace mivetia.Fenxi.Customer
{
    /// <summary>
    /// State that lasts across postbacks lives in the query string (filters), ViewState (sort
    /// direction, title) and the SortText hidden field (order-by clause); each rebind recomputes
    /// everything else.
    /// </summary>
    public class Customer_list_RyFx : System.Web.UI.Page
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
        /// <summary>
        /// Holds the full " order by ..." clause last applied, so paging and page-jump postbacks
        /// keep the user's sort order.
        /// </summary>
        protected HtmlInputHidden SortText;

        /// <summary>
        /// Every query on this page goes through this Db helper, which also formats the values that
        /// are spliced into SQL.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        //只保留整数编号
        private static string SafeIdList(string ids)
        {
            // Keeps only the comma-separated parts that parse as integers and rejoins them, so "
            // 3, x,7" becomes "3,7".
            string result = "";
            if (ids != null)
            {
                foreach (string id in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(id.Trim(), out value))
                    {
                        result += (result.Length > 0 ? "," : "") + value;
                    }
                }
            }
            // Falls back to "0" when nothing parsed (null, empty or no numeric parts), which keeps
            // "in (...)" syntactically valid.
            return result.Length > 0 ? result : "0";
        }

        //只允许按字段排序
        private static string SafeSort(string sort)
        {
            // Accepts only a clause that begins with " order by " followed by word characters,
            // dots, brackets, commas and spaces, e.g. " order by A.Name desc"; anything else
            // yields no sort.
            if (sort == null || !System.Text.RegularExpressions.Regex.IsMatch(sort, @"^ order by [\w\.\[\], ]+$"))
                return "";
            return sort;
        }

        //条件查询
        public string CreateMidSql()
        {
            // Requires a Key in the query string, because calling ToString on a missing value
            // throws; a Key outside 1–8 adds no condition and sets no title.
            string SqlCreate = string.Empty;
            //单个员工查询
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 filters by one user and by the calendar year and month of SetTimes.
                SqlCreate = SqlCreate + " and A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(SetTimes)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(SetTimes)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string strSe = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strSe);
                // When the user name has no match in qp_crm_Username, the title is left unset, but
                // the filter still applies.
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>客户创建数量人员/月度统计，</font><font color=blue>员工：" + HttpUtility.HtmlEncode(dr["realname"].ToString()) + "" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Year"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Month"].ToString())) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }

            }
            //指定时间区间单个员工查询
            if (Request.QueryString["Key"].ToString() == "2")
            {
                string SDate = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDate = "";
                // EDate is the last day of the end month: the first of EMonth, plus one month,
                // minus one day; e.g. EMonth 4 gives the first of month 5 minus a day, which is
                // the 30th of month 4.
                DateTime NumNext = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                NumNext = NumNext.AddMonths(1);
                EDate = "" + NumNext.AddDays(-1) + "";
                // EDate carries a midnight time, so BETWEEN alone would miss rows created later on
                // the last day; the datediff(dd,...)=0 checks also take in rows created on the
                // same calendar day as SDate or EDate.
                SqlCreate = SqlCreate + " and A.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((SetTimes between '" + SDate + "'and  '" + EDate + "') or datediff(dd,SetTimes,'" + SDate + "')=0 or datediff(dd,SetTimes,'" + EDate + "')=0) ";
                string strSe = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(strSe);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>客户创建数量人员/月度统计，</font><font color=blue>员工：" + HttpUtility.HtmlEncode(dr["realname"].ToString()) + "" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SMonth"].ToString())) + "月&nbsp;至&nbsp;" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EMonth"].ToString())) + "月，</font>";
                }

                if (dr != null)
                {
                    dr.Close();
                }
            }
            //多个员工查询
            if (Request.QueryString["Key"].ToString() == "3")
            {
                string users = null; string use = null;
                // The UserId list is reduced to integers first, so an empty or non-numeric list
                // queries "id in (0)".
                string strSq = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader drr = List.GetList(strSq);
                // Builds a quoted list of user names and a list of real names, each item followed
                // by a comma.
                while (drr.Read())
                {
                    users += "'" + List.GetFormatStr(drr["username"].ToString()) + "',";
                    use += "" + drr["realname"] + ",";
                }
                drr.Close();
                // The trailing '0' closes the last comma and keeps the list from being empty when
                // no users were found; for users a and b the result is 'a','b','0'.
                users = users + "'0'";
                SqlCreate = SqlCreate + "and username in (" + users + ")  and Year(SetTimes)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(SetTimes)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                // The real-name list keeps its trailing comma, and it is null when no rows were
                // read.
                ViewState["Title"] = "<font color=red>客户创建数量人员/月度统计，</font><font color=blue>员工：" + HttpUtility.HtmlEncode(use) + "" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Year"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Month"].ToString())) + "月，</font>";
            }
            //指定时间区间多个员工查询
            if (Request.QueryString["Key"].ToString() == "4")
            {
                string SDate = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDate = "";
                // The date range uses the same derivation as Key 2, but is combined with the
                // multi-user list from UserId.
                DateTime NumNext = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                NumNext = NumNext.AddMonths(1);
                EDate = "" + NumNext.AddDays(-1) + "";
                string users = null; string use = null;
                string strSq = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader drr = List.GetList(strSq);
                while (drr.Read())
                {
                    users += "'" + List.GetFormatStr(drr["username"].ToString()) + "',";
                    use += "" + drr["realname"] + ",";
                }
                drr.Close();
                users = users + "'0'";
                SqlCreate = SqlCreate + "and username in (" + users + ") and ((SetTimes between '" + SDate + "'and  '" + EDate + "') or datediff(dd,SetTimes,'" + SDate + "')=0 or datediff(dd,SetTimes,'" + EDate + "')=0) ";
                ViewState["Title"] = "<font color=red>客户创建数量/月度统计，</font><font color=blue>员工：" + HttpUtility.HtmlEncode(use) + "" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SMonth"].ToString())) + "月&nbsp;至&nbsp;" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EMonth"].ToString())) + "月，</font>";
            }
            //指定种类区间查询
            if (Request.QueryString["Key"].ToString() == "5")
            {
                // Key 5 filters by the ZhongLei id and by month; the title shows the name that
                // TypeCode returns for that id instead of the raw id.
                SqlCreate = SqlCreate + " and A.ZhongLei = '" + List.GetFormatStr(Request.QueryString["ZhongLei"].ToString()) + "' and Year(SetTimes)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(SetTimes)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>客户创建数量种类/月度统计，</font><font color=blue>类型：" + HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", Request.QueryString["ZhongLei"].ToString())) + "" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Year"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Month"].ToString())) + "月，</font>";
            }
            //指定时间区间单个种类查询
            if (Request.QueryString["Key"].ToString() == "6")
            {
                string SDate = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDate = "";
                DateTime NumNext = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                NumNext = NumNext.AddMonths(1);
                EDate = "" + NumNext.AddDays(-1) + "";
                SqlCreate = SqlCreate + " and A.ZhongLei = '" + List.GetFormatStr(Request.QueryString["ZhongLei"].ToString()) + "' and ((SetTimes between '" + SDate + "'and  '" + EDate + "') or datediff(dd,SetTimes,'" + SDate + "')=0 or datediff(dd,SetTimes,'" + EDate + "')=0) ";
                ViewState["Title"] = "<font color=red>客户创建数量种类/月度统计，</font><font color=blue>类型：" + HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", Request.QueryString["ZhongLei"].ToString())) + "" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SMonth"].ToString())) + "月&nbsp;至&nbsp;" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EMonth"].ToString())) + "月，</font>";

            }
            //按种类所有员工查询
            if (Request.QueryString["Key"].ToString() == "7")
            {
                // Keys 7 and 8 filter only by time, so they cover every user this viewer oversees.
                SqlCreate = SqlCreate + " and Year(SetTimes)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(SetTimes)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>客户创建数量种类/月度统计，</font><font color=blue>全部种类" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Year"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["Month"].ToString())) + "月，</font>";
            }
            //指定时间区间所有员工查询
            if (Request.QueryString["Key"].ToString() == "8")
            {
                string SDate = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDate = "";
                DateTime NumNext = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                NumNext = NumNext.AddMonths(1);
                EDate = "" + NumNext.AddDays(-1) + "";
                SqlCreate = SqlCreate + " and ((SetTimes between '" + SDate + "'and  '" + EDate + "') or datediff(dd,SetTimes,'" + SDate + "')=0 or datediff(dd,SetTimes,'" + EDate + "')=0) ";
                ViewState["Title"] = "<font color=red>客户创建数量种类/月度统计，</font><font color=blue>全部种类" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["SMonth"].ToString())) + "月&nbsp;至&nbsp;" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EYear"].ToString())) + "年" + HttpUtility.HtmlEncode(List.GetFormatStr(Request.QueryString["EMonth"].ToString())) + "月，</font>";
            }
            // Returns conditions that begin with "and", meant to be appended directly after the
            // base WHERE clause.
            return SqlCreate;
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            //未检测到用户信息
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // Only the first request binds here; postbacks rebind inside the sort, pager and
            // page-jump handlers.
            if (!this.IsPostBack)
            {
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        public void BindAttribute()
        {
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Customers are limited to non-deleted rows whose Username appears in the RyUsername
            // list of the JianKong row for the current user. Adding commas on both sides makes the
            // match whole-name only: ",li,wang," contains ",wang," but not ",wan,". If no JianKong
            // row exists, the concatenation is null and no customers match.
            string strSql = "select A.id,A.Name,A.ZhuJiJc,A.Username,A.Realname,A.JieDuan,A.ZhongLei,A.SetTimes,A.UpdateTimes,B.Name as JieDuanName,C.Name as ZhongLeiName from [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0 and  CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            string Sqlcreate = strSql + SqlCreate;
            string sql;
            // The sort clause is checked before use, so a value that fails the pattern simply
            // leaves the rows unsorted.
            sql = "" + Sqlcreate + " " + SafeSort(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
            string Sqlc;

            // Uses the same joins, filter and criteria suffix as the data query but no ORDER BY,
            // so the total matches the rows being paged.
            Sqlc = "select count(A.id) from  [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0  and  CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";

            string SqlCounts;
            SqlCounts = "" + Sqlc + SqlCreate + "";
            // After the count, the page labels and pager CommandNames are set from the bound grid
            // as 1-based page numbers; e.g. on the third page (PageIndex 2) Prev is "2" and Next
            // is "4", and Next falls back to PageCount when there is only one page.
            CountsLabel.Text = "" + List.GetCount(SqlCounts) + "";
            //总页面数
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            //当前页数
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            //首页
            btnFirst.CommandName = "1";
            //上一页
            btnPrev.CommandName = ((GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString());
            //下一页
            btnNext.CommandName = ((GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString());
            //尾页
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover scripts go only on header and data rows, not on footer or pager rows.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }
        //实现排序分析
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sorts = "";
            // The direction toggles on every sort click for whichever column was clicked: the
            // first click gives " desc", the next gives ascending, and so on.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";
            // The clause built here matches the pattern SafeSort requires, e.g. " order by Name
            // desc".
            sorts = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sorts, CreateMidSql());
            // Saved after binding so later paging postbacks reuse this order.
            SortText.Value = sorts;
        }
        protected void PagerButtonClick(Object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number, so "1" maps to PageIndex 0.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Any failure while setting the page or binding only shows an alert, and the grid
                // is not rebound.
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int goPageIndex;
                // An empty box, "0" and numbers above PageCount get an alert and leave the page
                // unchanged, while non-numeric text throws in Convert.ToInt32 and is handled by
                // the catch.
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
                            // Values that pass the checks above but are still below 1 stay
                            // unchanged here; e.g. "-1" gives index -2, and "00" gives -1, both
                            // out of range.
                            goPageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                            if (goPageIndex >= 0 && goPageIndex < GridView1.PageCount)
                                GridView1.PageIndex = goPageIndex;
                        }
                    }
                }
                // Rebinds on every path that does not throw, so the grid is redrawn even after an
                // alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinds before the alert so that the grid still renders with its current page
                // and sort.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");

            }

        }
    }
}
