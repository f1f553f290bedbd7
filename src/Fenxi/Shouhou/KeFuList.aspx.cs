/*
 * Lists customer-service records for an analysis drill-down, filtered by a query-string Key that
 * picks one of seventeen filter shapes. CreateMidSql turns the query string into an extra WHERE
 * fragment and an HTML title kept in ViewState. DataBindToGridview appends that fragment to a
 * fixed base query, binds the grid, counts the rows and sets the pager labels and button targets.
 * Sorting, pager links and the go-to-page button each rebuild the fragment and call
 * DataBindToGridview again, passing the current ORDER BY kept in the SortText hidden field so that
 * sorting survives paging.
 */
namespace mivetia.Fenxi.Shouhou
{
    using ixvetro.Public;
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Code-behind page whose controls are declared as protected fields. Every data refresh goes
    /// through DataBindToGridview, which needs the fragment from CreateMidSql.
    /// </summary>
    public class KeFuList : Page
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
        /// Holds the last ORDER BY clause built in GridView1_Sorting, such as " order by KaishiSj
        /// desc". It is empty on first load, and it round-trips with the form so later postbacks
        /// can re-apply it.
        /// </summary>
        protected HtmlInputHidden SortText;
        /// <summary>
        /// Database helper that every query, count and title lookup on this page goes through.
        /// </summary>
        private Db List = new Db();
        private BindDrowDownList list = null;

        /// <summary>
        /// Returns a string of " and ..." conditions that is appended after the base WHERE clause,
        /// and stores the matching heading in ViewState["Title"]. Each branch is a separate if on
        /// the same Key, so at most one matches. If Key is none of "1" to "17", the result is
        /// empty, no title is set and every row the user may see is listed. The Key parameter must
        /// be present, because ToString() is called on it directly.
        /// </summary>
        public string CreateMidSql()
        {
            string midDsql = string.Empty;
            // Keys 1 and 2 filter on a single category or method id, and the value "0" stands for
            // records with no category.
            if (this.Request.QueryString["Key"].ToString() == "1")
            {
                // For "0" a literal '0' and a fixed title are used, so no lookup is made; any
                // other id has its name looked up in qp_crm_DataFile for the title.
                if (this.Request.QueryString["Fenlei"].ToString() == "0")
                {
                    midDsql = midDsql + " and A.Fenlei = '0'";
                    this.ViewState["Title"] = "<font color=red>客服类型分布，</font><font color=blue>类型：未分类，</font>";
                }
                else
                {
                    midDsql = midDsql + " and A.Fenlei = '" + List.GetFormatStr(this.Request.QueryString["Fenlei"].ToString()) + "'";
                    this.ViewState["Title"] = "<font color=red>客服类型分布，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", this.Request.QueryString["Fenlei"].ToString()) + "，</font>";
                }
            }
            if (this.Request.QueryString["Key"].ToString() == "2")
            {
                if (this.Request.QueryString["Fangshi"].ToString() == "0")
                {
                    midDsql = midDsql + " and A.Fangshi = '0'";
                    this.ViewState["Title"] = "<font color=red>客服方式分布，</font><font color=blue>方式：未分类，</font>";
                }
                else
                {
                    midDsql = midDsql + " and A.Fangshi = '" + List.GetFormatStr(this.Request.QueryString["Fangshi"].ToString()) + "'";
                    this.ViewState["Title"] = "<font color=red>客服方式分布，</font><font color=blue>方式：" + List.TypeCode("qp_crm_DataFile", this.Request.QueryString["Fangshi"].ToString()) + "，</font>";
                }
            }
            // Keys 3, 13 and 14 filter on status, and the status name comes from AllDataFile with
            // the code "7" rather than from TypeCode.
            if (this.Request.QueryString["Key"].ToString() == "3")
            {
                midDsql = midDsql + " and A.Zhuangtai = '" + List.GetFormatStr(this.Request.QueryString["Zhuangtai"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服状态分布，</font><font color=blue>状态：" + List.AllDataFile(this.Request.QueryString["Zhuangtai"].ToString(), "7") + "，</font>";
            }
            // Single-month keys (4, 5, 7, 9, 11, 13, 15) compare Year() and Month() of KaishiSj
            // with the Year and Month parameters as quoted strings, which SQL Server converts to
            // compare with the integer results.
            if (this.Request.QueryString["Key"].ToString() == "4")
            {
                midDsql = midDsql + "  and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服月度统计，</font><font color=blue>" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "5")
            {
                midDsql = midDsql + " and A.Fenlei = '" + List.GetFormatStr(this.Request.QueryString["Fenlei"].ToString()) + "' and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服类型/月度统计，</font><font color=blue>客服类型：" + List.TypeCode("qp_crm_DataFile", this.Request.QueryString["Fenlei"].ToString()) + "" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "6")
            {
                // Range keys (6, 8, 10, 12, 14, 16) share this pattern. The start is the first day
                // of SYear-SMonth, built as text with single quotes doubled.
                string sDate = "" + this.Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + this.Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-" + "01";
                string eDate = "";
                // The end is the last day of the EYear-EMonth month: parse the 1st, add one month,
                // subtract one day. For EMonth=2 in a non-leap year this gives the 28th of
                // February. DateTime.Parse uses the current culture and throws on text it cannot
                // read, and the resulting value is concatenated with its default ToString(), so it
                // carries a midnight time.
                eDate = string.Concat(new object[] { eDate, DateTime.Parse("" + this.Request.QueryString["EYear"].ToString() + "-" + this.Request.QueryString["EMonth"].ToString() + "-" + "01").AddMonths(1).AddDays(-1.0), "" });
                // BETWEEN alone stops at midnight of eDate, so the two datediff(dd, ...)=0 tests
                // also include rows at any time on the start day and on the end day.
                midDsql = midDsql + " and A.Fenlei = '" + List.GetFormatStr(this.Request.QueryString["Fenlei"].ToString()) + "' and ((KaishiSj between '" + sDate + "'and  '" + eDate + "') or datediff(dd,KaishiSj,'" + sDate + "')=0 or datediff(dd,KaishiSj,'" + eDate + "')=0) ";
                this.ViewState["Title"] = "<font color=red>客服类型/月度统计，</font><font color=blue>客服类型：" + List.TypeCode("qp_crm_DataFile", this.Request.QueryString["Fenlei"].ToString()) + "" + List.GetFormatStr(this.Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(this.Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "7")
            {
                midDsql = midDsql + " and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服类型/月度统计，</font><font color=blue>全部分类" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "8")
            {
                string sDate = "" + this.Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + this.Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-" + "01";
                string eDate = "";
                eDate = string.Concat(new object[] { eDate, DateTime.Parse("" + this.Request.QueryString["EYear"].ToString() + "-" + this.Request.QueryString["EMonth"].ToString() + "-" + "01").AddMonths(1).AddDays(-1.0), "" });
                midDsql = midDsql + " and ((KaishiSj between '" + sDate + "'and  '" + eDate + "') or datediff(dd,KaishiSj,'" + sDate + "')=0 or datediff(dd,KaishiSj,'" + eDate + "')=0) ";
                this.ViewState["Title"] = "<font color=red>客服类型/月度统计，</font><font color=blue>全部分类" + List.GetFormatStr(this.Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(this.Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "9")
            {
                midDsql = midDsql + " and A.Fangshi = '" + List.GetFormatStr(this.Request.QueryString["Fangshi"].ToString()) + "' and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服方式/月度统计，</font><font color=blue>服务方式：" + List.TypeCode("qp_crm_DataFile", this.Request.QueryString["Fangshi"].ToString()) + "" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "10")
            {
                string sDate = "" + this.Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + this.Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-" + "01";
                string eDate = "";
                eDate = string.Concat(new object[] { eDate, DateTime.Parse("" + this.Request.QueryString["EYear"].ToString() + "-" + this.Request.QueryString["EMonth"].ToString() + "-" + "01").AddMonths(1).AddDays(-1.0), "" });
                midDsql = midDsql + " and A.Fangshi = '" + List.GetFormatStr(this.Request.QueryString["Fangshi"].ToString()) + "' and ((KaishiSj between '" + sDate + "'and  '" + eDate + "') or datediff(dd,KaishiSj,'" + sDate + "')=0 or datediff(dd,KaishiSj,'" + eDate + "')=0) ";
                this.ViewState["Title"] = "<font color=red>客服方式/月度统计，</font><font color=blue>服务方式：" + List.TypeCode("qp_crm_DataFile", this.Request.QueryString["Fangshi"].ToString()) + "" + List.GetFormatStr(this.Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(this.Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "11")
            {
                midDsql = midDsql + " and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服方式/月度统计，</font><font color=blue>全部分类" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "12")
            {
                string sDate = "" + this.Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + this.Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-" + "01";
                string eDate = "";
                eDate = string.Concat(new object[] { eDate, DateTime.Parse("" + this.Request.QueryString["EYear"].ToString() + "-" + this.Request.QueryString["EMonth"].ToString() + "-" + "01").AddMonths(1).AddDays(-1.0), "" });
                midDsql = midDsql + " and ((KaishiSj between '" + sDate + "'and  '" + eDate + "') or datediff(dd,KaishiSj,'" + sDate + "')=0 or datediff(dd,KaishiSj,'" + eDate + "')=0) ";
                this.ViewState["Title"] = "<font color=red>客服方式/月度统计，</font><font color=blue>全部分类" + List.GetFormatStr(this.Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(this.Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "13")
            {
                midDsql = midDsql + " and A.Zhuangtai = '" + List.GetFormatStr(this.Request.QueryString["Zhuangtai"].ToString()) + "' and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服状态/月度统计，</font><font color=blue>客服状态：" + List.AllDataFile(this.Request.QueryString["Zhuangtai"].ToString(), "7") + "" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "14")
            {
                string sDate = "" + this.Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + this.Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-" + "01";
                string eDate = "";
                eDate = string.Concat(new object[] { eDate, DateTime.Parse("" + this.Request.QueryString["EYear"].ToString() + "-" + this.Request.QueryString["EMonth"].ToString() + "-" + "01").AddMonths(1).AddDays(-1.0), "" });
                midDsql = midDsql + " and A.Zhuangtai = '" + List.GetFormatStr(this.Request.QueryString["Zhuangtai"].ToString()) + "' and ((KaishiSj between '" + sDate + "'and  '" + eDate + "') or datediff(dd,KaishiSj,'" + sDate + "')=0 or datediff(dd,KaishiSj,'" + eDate + "')=0) ";
                this.ViewState["Title"] = "<font color=red>客服状态/月度统计，</font><font color=blue>客服状态：" + List.AllDataFile(this.Request.QueryString["Zhuangtai"].ToString(), "7") + "" + List.GetFormatStr(this.Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(this.Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "15")
            {
                midDsql = midDsql + " and Year(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "' and  Month(KaishiSj)='" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服状态/月度统计，</font><font color=blue>全部状态" + List.GetFormatStr(this.Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "16")
            {
                string sDate = "" + this.Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + this.Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-" + "01";
                string eDate = "";
                eDate = string.Concat(new object[] { eDate, DateTime.Parse("" + this.Request.QueryString["EYear"].ToString() + "-" + this.Request.QueryString["EMonth"].ToString() + "-" + "01").AddMonths(1).AddDays(-1.0), "" });
                midDsql = midDsql + " and ((KaishiSj between '" + sDate + "'and  '" + eDate + "') or datediff(dd,KaishiSj,'" + sDate + "')=0 or datediff(dd,KaishiSj,'" + eDate + "')=0) ";
                this.ViewState["Title"] = "<font color=red>客服状态/月度统计，</font><font color=blue>全部状态" + List.GetFormatStr(this.Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(this.Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(this.Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (this.Request.QueryString["Key"].ToString() == "17")
            {
                // Key 17 limits the list to one customer id. The title names the customer by
                // looking it up in qp_crm_Customer.
                midDsql = midDsql + " and  C.id = '" + List.GetFormatStr(this.Request.QueryString["khid"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客服次数top10，</font><font color=blue>客户：" + List.TypeCode("qp_crm_Customer", this.Request.QueryString["khid"].ToString()) + "，</font>";
            }
            // Callers append this directly after the base query's WHERE, so every piece must start
            // with " and".
            return midDsql;
        }

        /// <summary>
        /// Adds hover handlers to the header and data rows only, so pager and footer rows get none.
        /// setMouseOverColor and setMouseOutColor must exist in the page script.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortString = "";
            // Toggles the direction on every sort click for any column: the first click sorts
            // descending, the next ascending, and so on. The direction is not reset when the
            // column changes.
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "";
            }
            // Produces " order by <SortExpression>" or the same with " desc", which is the form
            // DataBindToGridview's pattern accepts.
            sortString = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            this.DataBindToGridview(sortString, this.CreateMidSql());
            // Saved after binding so that pager and go-to-page postbacks re-sort the same way. The
            // current PageIndex is kept, not reset.
            this.SortText.Value = sortString;
        }

        /// <summary>
        /// Wires client-side handlers that run before postback. When showwait or chkyema returns
        /// false, the browser cancels the postback.
        /// </summary>
        public void BindAttribute()
        {
            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            this.Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// Sqlsort is an ORDER BY clause or empty, and SqlCreate is the fragment from CreateMidSql.
        /// The grid query and the count query share the same joins and filters, so the count label
        /// matches the rows behind the grid.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only a clause of exactly " order by " plus one name made of word characters, dots or
            // brackets, with an optional " desc", is kept; anything else becomes empty and the
            // rows come back unsorted.
            if (!string.IsNullOrEmpty(Sqlsort) && !Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                Sqlsort = "";
            }
            // The session user name goes inside a quoted SQL literal, so single quotes are
            // doubled. A missing session value converts to an empty string.
            string userName = Convert.ToString(base.Session["username"]).Replace("'", "''");
            // Joins qp_crm_DataFile twice to get both the category name and the method name, and
            // skips customers whose IfDel is not 0. The CHARINDEX test keeps only records whose
            // Username is in the comma-separated RyUsername list of the current supervisor. Both
            // sides are wrapped in commas so names match whole: ",li,wang," contains ",wang," but
            // not ",wan,". If no supervisor row exists, the subquery is NULL and no rows match.
            string strSql = "select A.Username,A.Realname,A.id,A.Zhuti,A.KhId,A.Fenlei,A.Fangshi,A.KaishiSj,A.Zhixingren,A.Zhuangtai,A.JieshuSj,B.Name as FenleiName,D.Name as FangshiName,C.ZhuJiJc as KhName from [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + userName + "')+',') > 0";
            string listSql = strSql + SqlCreate;
            this.GridView1.DataSource = this.List.GetGrid_Pages_not("" + listSql + " " + Sqlsort + "");
            this.GridView1.DataBind();
            // Uses the same FROM and WHERE as the list query, without ORDER BY, so the total
            // agrees with the grid.
            strSql = "select count(A.id) from  [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + userName + "')+',') > 0";
            string countSql = strSql + SqlCreate;
            this.CountsLabel.Text = "" + List.GetCount(countSql) + "";
            // PageCount and PageIndex are read after DataBind, so they reflect the data just
            // bound.
            this.AllPageLabel.Text = Convert.ToString(this.GridView1.PageCount);
            this.CurrentlyPageLabel.Text = Convert.ToString((int)(this.GridView1.PageIndex + 1));
            // Pager buttons carry 1-based page numbers in CommandName, and PagerButtonClick
            // subtracts one.
            this.btnFirst.CommandName = "1";
            // Previous targets the current 1-based page minus one, which equals PageIndex. On the
            // first page it stays at 1.
            this.btnPrev.CommandName = (this.GridView1.PageIndex == 0) ? "1" : this.GridView1.PageIndex.ToString();
            // Next targets PageIndex+2. For example, on PageIndex 2 of 5 pages, Previous is "2",
            // Next is "4" and Last is "5". With a single page, Next points at page 1.
            this.btnNext.CommandName = (this.GridView1.PageCount == 1) ? this.GridView1.PageCount.ToString() : ((int)(this.GridView1.PageIndex + 2)).ToString();
            this.btnLast.CommandName = this.GridView1.PageCount.ToString();
        }

        /// <summary>
        /// Shared click handler for all four pager links. It relies on the CommandName values set
        /// during the previous bind.
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Turns the 1-based CommandName back into a 0-based index before rebinding with
                // the saved sort and a freshly built filter.
                this.GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
            }
            catch
            {
                // Any failure in converting or rebinding is reported as an alert written ahead of
                // the page output, and the grid is not rebound.
                this.Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        /// <summary>
        /// Jumps to the page typed into GoPage. Every path except the catch rebinds exactly once,
        /// and the catch rebinds as well, so the grid is always redrawn.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Empty input and the value "0" or a number above PageCount only raise an alert
                // and leave PageIndex unchanged.
                if (this.GoPage.Text.Trim().ToString() == "")
                {
                    this.Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if ((this.GoPage.Text.Trim().ToString() == "0") || (Convert.ToInt32(this.GoPage.Text.Trim().ToString()) > this.GridView1.PageCount))
                {
                    this.Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else if (this.GoPage.Text.Trim() != "")
                {
                    // Reached for numbers from 1 to PageCount and for negative numbers. "-1" gives
                    // -2 here, fails the range check and leaves the page unchanged without an
                    // alert.
                    int jumpIndex = int.Parse(this.GoPage.Text.Trim()) - 1;
                    if ((jumpIndex >= 0) && (jumpIndex < this.GridView1.PageCount))
                    {
                        this.GridView1.PageIndex = jumpIndex;
                    }
                }
                // Rebinding is needed on every postback, because Page_Load binds only on first
                // load.
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
            }
            catch
            {
                // Non-numeric text such as "abc" makes Convert.ToInt32 throw a FormatException, so
                // the grid is rebound at the current page before the alert.
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
                this.Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        /// <summary>
        /// The first request binds attributes and data, while postbacks leave binding to the event
        /// handler that fired.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.list = new BindDrowDownList(this.List);
            // Without a session user the page writes a timeout alert, sends the parent frame to
            // the main page and stops. Response.End ends the request, so nothing below runs.
            if (this.Session["username"] == null)
            {
                this.Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                this.Response.End();
            }
            else if (!base.IsPostBack)
            {
                this.BindAttribute();
                // SortText is still empty on first load, so the first listing has no ORDER BY.
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
            }
        }
    }
}
