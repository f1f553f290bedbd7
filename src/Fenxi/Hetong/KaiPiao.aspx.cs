/*
 * Lists qp_crm_KaiPiao rows in a paged, sortable GridView together with their count and summed
 * amount, limited to non-deleted customers the signed-in user is linked to through
 * qp_crm_JianKong. CreateMidSql turns the Key query value (6 to 9) plus year, month and type
 * parameters into an extra WHERE fragment and sets a title in ViewState. Every bind passes that
 * fragment to DataBindToGridview, which runs the list, count and sum queries with the same filter.
 * The current sort clause lives in the SortText hidden field, so sorting, the pager links and the
 * go-to-page box all rebind with it. The pager LinkButtons carry 1-based target pages in
 * CommandName, and these are reset after each bind.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.Fenxi.Hetong
{
    public class KaiPiao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected GridView GridView1;
        protected Label AllMoney;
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

        //引用通用类
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;//类型转化		
        /// <summary>
        /// 创建中间sql语句
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // The fragment starts empty, so a Key outside 6 to 9 adds no filter and leaves
            // ViewState "Title" unset; Key must be present, since a missing value makes ToString
            // throw.
            string sql = string.Empty;
            if (Request.QueryString["Key"].ToString() == "6")
            {
                // Key 6 selects one type in one calendar month, matched with Year() and Month() on
                // A.Riqi.
                sql = sql + "  and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "' and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>开票类型/月度统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leixing"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "7")
            {
                // The range starts on the first day of the start month.
                string sday = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";

                string date = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                // The last day of the end month is found by stepping to the first of the next
                // month and back one day: end month 4 gives day 30, and month 2 of a leap year
                // gives day 29.
                DateTime dt = DateTime.Parse(date);
                dt = dt.AddMonths(1);
                // eday is DateTime.ToString in the server's current culture, so it includes a
                // midnight time part.
                string eday = "" + dt.AddDays(-1) + "";

                // between stops at midnight of eday, so the datediff(dd, ...)=0 alternatives also
                // take in rows dated on the start or end day whatever their time of day.
                sql = sql + "  and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "' and ((A.Riqi between '" + sday + "'and  '" + eday + "') or datediff(dd,A.Riqi,'" + sday + "')=0 or datediff(dd,A.Riqi,'" + eday + "')=0) ";
                ViewState["Title"] = "<font color=red>开票类型/月度统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leixing"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "8")
            {
                // Key 8 uses the same month filter as Key 6 but covers every type.
                sql = sql + " and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>开票类型/月度统计，</font><font color=blue>所有类型，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            // Key 9 uses the same date range as Key 7 without the type condition.
            if (Request.QueryString["Key"].ToString() == "9")
            {
                string sday = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";

                string date = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                DateTime dt = DateTime.Parse(date);
                dt = dt.AddMonths(1);
                string eday = "" + dt.AddDays(-1) + "";

                sql = sql + " and ((A.Riqi between '" + sday + "'and  '" + eday + "') or datediff(dd,A.Riqi,'" + sday + "')=0 or datediff(dd,A.Riqi,'" + eday + "')=0) ";
                ViewState["Title"] = "<font color=red>开票类型/月度统计，</font><font color=blue>所有类型，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            return sql;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            //是否登陆超时
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindAttribute();
                // First request only: wire the client-side checks, then bind with the SortText
                // value and the Key filter; later postbacks rebind from the event handlers.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        /// <summary> 
        /// 绑定事件的属性
        /// </summary>
        public void BindAttribute()
        {
            // Each onclick returns the result of showwait() or chkyema(), so a false return from
            // those functions stops the postback.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 通用绑定数据方法 2010/10/13 通过自定义函数 我们完成了一次GridView的两次查询（第一次是全部的查询 第二次是按照时间段查询）。
        /// </summary>
        /// <param name="Sqlsort"></param>
        /// <param name="SqlCreate"></param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The sort text comes back from a hidden field that the browser posts, so it is
            // checked again here; anything CheckSortClause rejects becomes "" and no ORDER BY is
            // added.
            Sqlsort = CheckSortClause(Sqlsort);
            string strSql = "";

            // The row query joins each invoice to its type (B), contract (D) and customer (C),
            // using the same comma-wrapped CHARINDEX membership test as the count and sum queries,
            // so all three share one filter.
            strSql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";

            string SqlSentence = strSql + SqlCreate;//主体sql语句
            string strSql1 = "";
            // The filter fragment comes before the sort clause, because ORDER BY has to end the
            // statement.
            strSql1 = "" + SqlSentence + " " + Sqlsort + "";

            //GridView默认绑定方式 GridView只能一次绑定
            GridView1.DataSource = List.GetGrid_Pages_not(strSql1); ;//纪录集
            GridView1.DataBind();

            string strSql_count = "";
            // The count query has the same joins and filter but no sort.
            strSql_count = "select count(A.id) from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";

            string StrSQLC = strSql_count + SqlCreate;//主体sql语句

            CountsLabel.Text = "" + List.GetCount(StrSQLC) + "";

            //这里我们又进行了一次自定义查询方法 这里是统计出(按时间段统计)金额。
            string StrSQLALLText = "" + "select sum(A.Jine) as AllShuliang from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " " + "";

            SqlDataReader result;
            result = List.GetList(StrSQLALLText);
            // SUM over no rows reads back as an empty string and is shown as 0.00; otherwise {0:N}
            // gives grouped two-decimal text, e.g. 1234.5 becomes 1,234.50 under an en-US culture.
            if (result != null && result.Read())
            {
                try
                {
                    if (result["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", result["AllShuliang"]);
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
            // The reader is closed only when GetList returned one.
            if (result != null)
            {
                result.Close();
            }



            //翻页标签
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            // PageIndex is zero-based, while the labels and CommandNames use 1-based page numbers.
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

            //每次绑定数据后将这两个LinkButton的CommandName值设定为按第一页和按最后一页的值以进行正确的翻页操作。
            btnFirst.CommandName = "1";

            // Prev is the current 1-based page minus one, with 1 as the lowest value: with
            // PageIndex 2 (page 3) of 5, Prev is "2", Next "4" and Last "5".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next stays "1".
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// 排序语句只允许 order by 单个列名及可选的排序方向
        /// </summary>
        private static string CheckSortClause(string sort)
        {
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            // Accepts exactly one column, which may contain dots and brackets, plus an optional
            // asc or desc: " order by A.Jine desc" passes, while "order by Jine, Riqi" fails on
            // the comma and yields "".
            return Regex.IsMatch(sort, @"^\s*order\s+by\s+[\w\.\[\]]+(\s+(asc|desc))?\s*$", RegexOptions.IgnoreCase) ? sort : "";
        }

        /// <summary>
        /// GridView_RowDataBound事件代码 动态添加颜色  2010/10/13
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            // Header and data rows get the hover handlers; footer and pager rows are left alone.
            if (rowType == DataControlRowType.DataRow || rowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }


        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string SortWord = "";

            // The direction is one page-wide toggle, not one per column: the first click sorts
            // descending, the next ascending (no keyword), and so on, even when a different column
            // is clicked.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";

            //将查询的Grid.Sortexpression所点击的单元头 和查询的添加传过来
            SortWord = CheckSortClause(" order by " + e.SortExpression + this.ViewState["SortDirection"]);

            DataBindToGridview(SortWord, CreateMidSql());
            // The new clause is stored after the bind so that later paging and go-to-page binds
            // keep this order.
            SortText.Value = SortWord;

        }

        /// <summary>
        /// 翻页事件触发 2010/10/13 
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {

            try
            {
                // CommandName holds the 1-based target page set by the last bind; a non-numeric
                // value or an index the GridView rejects lands in the catch and only shows an
                // alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");

            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Blank input, "0" or a number above PageCount only alerts and rebinds the current
                // page; non-numeric text makes Convert.ToInt32 throw, so the catch rebinds and
                // alerts instead.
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
                        // The range check skips values the earlier test let through, such as "-3"
                        // (pagenumber -4), and leaves the page index unchanged.
                        int pagenumber = int.Parse(GoPage.Text.Trim()) - 1;
                        if (pagenumber >= 0 && pagenumber < GridView1.PageCount)
                        {
                            GridView1.PageIndex = pagenumber;
                        }
                    }

                }
                // The grid is rebound in every branch, so it shows the chosen page, or the
                // unchanged one, with the current sort and filter.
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
