/*
 * Lists payment records from qp_crm_HuiKuanJL with their contract and customer. Only customers
 * whose owner appears in the comma list that qp_crm_JianKong holds for the signed-in user as
 * supervisor are shown. The Key query value, 1 to 12, picks the extra filter that CreateMidSql
 * appends (a month, a month range, one or several staff, a category or a payment method) and sets
 * a heading in ViewState["Title"]. DataBindToGridview runs the row, count and sum queries with
 * that filter. Every sort, pager or go-to-page postback rebuilds the filter from the query string
 * and binds again, carrying the sort clause in the hidden SortText field.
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

namespace mivetia.Fenxi.Hetong
{
    public class HuiKuanJL : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label AllMoney;
        protected System.Web.UI.WebControls.LinkButton btnFirst;
        protected System.Web.UI.WebControls.LinkButton btnPrev;
        protected System.Web.UI.WebControls.LinkButton btnNext;
        protected System.Web.UI.WebControls.LinkButton btnLast;
        protected System.Web.UI.WebControls.TextBox GoPage;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label CountsLabel;
        protected System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected System.Web.UI.WebControls.Label AllPageLabel;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;

        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Keeps only the digits 0-9 and commas, so "3, 5x" becomes "3,5" and null becomes an empty
        /// string. It is used for year, month and id-list values that are placed into SQL text.
        /// </summary>
        private static string SafeNumberList(string value)
        {
            if (value == null)
            {
                return "";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the SQL text appended after the base WHERE clause and sets ViewState["Title"] for
        /// the chosen report. The Key value must be present, since ToString on a missing query
        /// value throws, and each branch reads its own query values the same way. The Key values
        /// tested all differ, so at most one branch adds text; any other Key yields an empty string
        /// and no title.
        /// </summary>
        public string CreateMidSql()
        {
            string midSql = string.Empty;
            string sql1 = "";
            SqlDataReader sdr;
            string SSql;
            string EAql;
            string username;
            string realname;
            string S2Sql;

            SqlDataReader sdr2;

            string ssql;
            string esql;

            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 selects one calendar month for all visible customers, matched on Year()
                // and Month() of the payment date.
                midSql += " and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>回款月度统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "2")
            {

                // Key 2 narrows Key 1 to customers owned by one username.
                midSql += "  and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                // The heading shows the staff member's real name, so it is looked up; if no user
                // row matches, the title is not set at all.
                sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";

                sdr = List.GetList(sql1);
                if (sdr != null && sdr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>回款人员/月度统计，</font><font color=blue>员工：" + sdr["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                if (sdr != null)
                {
                    sdr.Close();
                }

            }

            if (Request.QueryString["Key"].ToString() == "3")
            {
                string midSql2 = "";
                // The range starts on the first day of the start month, so SYear=2024 and SMonth=3
                // give "2024-3-01".
                SSql = "" + SafeNumberList(Request.QueryString["SYear"].ToString()) + "-" + SafeNumberList(Request.QueryString["SMonth"].ToString()) + "-01";
                // The range ends on the first day of the end month plus one month minus one day,
                // which is that month's last day: 2024 and 2 give 2024-02-01, then 2024-03-01,
                // then 20240229. These values are parsed as given, so a non-numeric year or month
                // throws here.
                DateTime dt2 = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt2 = dt2.AddMonths(1);
                // The end date is turned into text as yyyyMMdd, which SQL Server reads the same
                // under any language or date format setting.
                EAql = "" + midSql2 + dt2.AddDays(-1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "";
                // BETWEEN alone misses payments after midnight on the last day, since '20240229'
                // means that day's start. The datediff(dd, ...)=0 tests also take in any time on
                // the first or last day.
                midSql += "  and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.HuikuanRq between '" + SSql + "'and  '" + EAql + "') or datediff(dd,A.HuikuanRq,'" + SSql + "')=0 or datediff(dd,A.HuikuanRq,'" + EAql + "')=0) ";
                sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                sdr = List.GetList(sql1);
                if (sdr != null && sdr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>回款人员/月度统计，</font><font color=blue>员工：" + sdr["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
                if (sdr != null)
                {
                    sdr.Close();
                }
            }

            if (Request.QueryString["Key"].ToString() == "4")
            {
                username = null;
                realname = null;

                // Keys 4 and 5 take a comma list of user ids, such as UserId=3,7, and turn it into
                // usernames for an IN list.
                S2Sql = "select username,realname  from qp_crm_Username where id in (" + SafeNumberList(Request.QueryString["UserId"]) + ")";
                sdr2 = List.GetList(S2Sql);

                // Each matched user adds a quoted username and a trailing comma, such as
                // 'ann','bob',; the real names are joined into the heading the same way.
                while (sdr2.Read())
                {
                    username += "'" + List.GetFormatStr(sdr2["username"].ToString()) + "',";
                    realname += "" + sdr2["realname"] + ",";
                }
                sdr2.Close();
                // The closing '0' ends the list after the last comma and keeps the IN list
                // non-empty; with no matched users, null plus text gives just '0'.
                username += "'0'";
                midSql += "  and C.username in (" + username + ")  and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>回款人员/月度统计，</font><font color=blue>员工：" + realname + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "5")
            {
                username = null;
                realname = null;

                // Uses the same start-day and last-day range rule as Key 3, combined with the user
                // list built from UserId.
                ssql = "" + SafeNumberList(Request.QueryString["SYear"].ToString()) + "-" + SafeNumberList(Request.QueryString["SMonth"].ToString()) + "-01";

                DateTime dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt = dt.AddMonths(1);
                esql = "" + dt.AddDays(-1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "";

                S2Sql = "select username,realname  from qp_crm_Username where id in (" + SafeNumberList(Request.QueryString["UserId"]) + ")";
                sdr2 = List.GetList(S2Sql);

                while (sdr2.Read())
                {
                    username += "'" + List.GetFormatStr(sdr2["username"].ToString()) + "',";
                    realname += "" + sdr2["realname"] + ",";
                }
                sdr2.Close();
                username += "'0'";
                midSql += "  and C.username in (" + username + ") and ((A.HuikuanRq between '" + ssql + "'and  '" + esql + "') or datediff(dd,A.HuikuanRq,'" + ssql + "')=0 or datediff(dd,A.HuikuanRq,'" + esql + "')=0) ";
                this.ViewState["Title"] = "<font color=red>回款人员/月度统计，</font><font color=blue>员工：" + realname + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "6")
            {
                // Key 6 selects one category for one month; the heading shows the value TypeCode
                // returns for that Fenlei from qp_crm_DataFile.
                midSql += "  and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "' and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>回款分类/月度统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "7")
            {
                string midSql2 = "";
                // Key 7 applies the Key 3 range rule to one category.
                SSql = "" + SafeNumberList(Request.QueryString["SYear"].ToString()) + "-" + SafeNumberList(Request.QueryString["SMonth"].ToString()) + "-01";
                DateTime dt2 = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt2 = dt2.AddMonths(1);
                EAql = "" + midSql2 + dt2.AddDays(-1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "";
                midSql += "  and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "' and ((A.HuikuanRq between '" + SSql + "'and  '" + EAql + "') or datediff(dd,A.HuikuanRq,'" + SSql + "')=0 or datediff(dd,A.HuikuanRq,'" + EAql + "')=0) ";
                this.ViewState["Title"] = "<font color=red>回款分类/月度统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }


            if (Request.QueryString["Key"].ToString() == "8")
            {
                // Keys 8 and 9 filter by date only, one month or a month range, across all
                // categories.
                midSql += " and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>回款分类/月度统计，</font><font color=blue>所有分类，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "9")
            {
                string midSql2 = "";
                SSql = "" + SafeNumberList(Request.QueryString["SYear"].ToString()) + "-" + SafeNumberList(Request.QueryString["SMonth"].ToString()) + "-01";
                DateTime dt2 = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                dt2 = dt2.AddMonths(1);
                EAql = "" + midSql2 + dt2.AddDays(-1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "";

                midSql += " and ((A.HuikuanRq between '" + SSql + "'and  '" + EAql + "') or datediff(dd,A.HuikuanRq,'" + SSql + "')=0 or datediff(dd,A.HuikuanRq,'" + EAql + "')=0) ";
                this.ViewState["Title"] = "<font color=red>回款分类/月度统计，</font><font color=blue>所有分类，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "10")
            {
                // Keys 10 to 12 add no date limit and cover all dates for one user, one payment
                // method or one category.
                midSql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";

                sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";

                sdr = List.GetList(sql1);
                if (sdr != null && sdr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>回款人员分布，</font><font color=blue>员工：" + sdr["realname"].ToString() + "，</font>";
                }
                if (sdr != null)
                {
                    sdr.Close();
                }
            }

            if (Request.QueryString["Key"].ToString() == "11")
            {
                midSql += " and A.Fangshi = '" + List.GetFormatStr(Request.QueryString["Fangshi"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>回款付款方式统计，</font><font color=blue>付款方式：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fangshi"].ToString()) + "，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "12")
            {
                midSql += " and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>回款分类统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，</font>";
            }

            // Each branch's text starts with a space and "and", so it can follow the WHERE clause
            // of every query in DataBindToGridview directly.
            return midSql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // An expired session gets a script that alerts and sends the parent window to the
            // start page, and then Response.End stops processing.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                BindAttribute();
                // Only the first request binds here. Later postbacks rebind from the pager, sort
                // and go-to-page handlers, each of which calls CreateMidSql again.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        /// <summary>
        /// The pager links run showwait and the go button runs chkyema in the browser first; a
        /// false return cancels the postback.
        /// </summary>
        public void BindAttribute()
        {
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// Runs three queries over the same joins, visibility test and SqlCreate filter: the sorted
        /// rows for the grid, the row count for CountsLabel and the sum of Jine for AllMoney. It
        /// then sets the pager labels and link targets from the bound grid.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty string, or " order by" followed by text of letters, digits,
            // underscores, dots, brackets and commas with an optional " desc", is kept, such as "
            // order by A.Jine desc". Anything else is cleared, so the grid binds unsorted.
            if (Sqlsort != null && !System.Text.RegularExpressions.Regex.IsMatch(Sqlsort, @"^\s*(order by [\w\.\[\],]+( desc)?)?\s*$"))
            {
                Sqlsort = "";
            }
            // CHARINDEX wraps both the customer owner and the supervisor's RyUsername list in
            // commas, so only whole names match: for ann,bob the text is ,ann,bob,, which contains
            // ,bob, but not ,bo,. If the user has no qp_crm_JianKong row, the subquery is NULL,
            // the test is not true under SQL Server's default null concatenation, and no rows
            // show.
            string SSql0 = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string sql = SSql0 + SqlCreate;
            string SSql;
            SSql = "" + sql + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(SSql);
            GridView1.DataBind();
            // The count uses the same joins and filter as the row query, so the total matches the
            // grid's data.
            string SSql1 = "select count(A.id) from  [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string SS = SSql1 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SS) + "";

            string SSqlName;
            SqlDataReader Sdr;

            SSqlName = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";

            Sdr = List.GetList(SSqlName);
            if (Sdr != null && Sdr.Read())
            {
                try
                {

                    // SUM over no rows gives NULL, which reads as an empty string, so the total
                    // shows 0.00. Otherwise {0:N} formats the sum with group separators and two
                    // decimals in the current culture, such as 12345.6 as 12,345.60 in an English
                    // culture.
                    if (Sdr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", Sdr["AllShuliang"]);
                    }
                }
                catch
                {
                    AllMoney.Text = "0.00";
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            if (Sdr != null)
            {
                Sdr.Close();
            }

            // Read after DataBind, so PageCount and PageIndex describe the grid as just bound; the
            // label shows the index plus one.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // CommandName holds the 1-based target page that PagerButtonClick turns back into an
            // index. On the fourth page (PageIndex 3), Prev gets "3" and Next gets "5". On the
            // first page Prev stays "1", and with a single page Next is "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            // Only header and data rows get the hover scripts; footer and pager rows keep none.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Each sort click flips one direction shared by all columns, starting with descending. The
        /// first click gives " order by X desc" and the next gives " order by X", whichever column
        /// is clicked.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortExpression = "";
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sortExpression = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sortExpression, CreateMidSql());
            // Saved after binding, so later pager and go-to-page binds keep the same order;
            // DataBindToGridview checks the clause again each time.
            SortText.Value = sortExpression;
        }
        /// <summary>
        /// Converts the clicked link's 1-based CommandName to a page index, so "5" becomes 4. A bad
        /// value or a failed bind shows the no-such-page alert.
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /// <summary>
        /// Validates the typed page. Empty text, "0" or a number above PageCount shows an alert,
        /// and non-numeric text makes Convert.ToInt32 throw into the catch. Every path binds again,
        /// so the grid is redrawn whether or not the page changed.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {

            try
            {
                int i;


                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {

                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        i = int.Parse(GoPage.Text.Trim()) - 1;

                        // Catches input that passes the earlier test: "-2" is neither "0" nor
                        // above PageCount and gives -3, and "00" gives -1, so the page stays as it
                        // was.
                        if (i >= 0 && i < GridView1.PageCount)
                        {
                            GridView1.PageIndex = i;
                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());

            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }
    }
}
