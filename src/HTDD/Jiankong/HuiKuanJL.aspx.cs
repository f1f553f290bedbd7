/*
 * Lists rows of qp_crm_HuiKuanJL joined to qp_crm_HeTong and qp_crm_Customer, keeping only
 * customers whose Username appears in the comma-separated RyUsername of the session user's
 * qp_crm_JianKong row. CreateMidSql turns the filter boxes into extra AND clauses.
 * DataBindToGridview runs the row, count and sum queries with those clauses plus an ORDER BY
 * clause. The current ORDER BY text lives in the SortText hidden field, so search, paging and
 * go-to-page postbacks all rebind with the same order. GridView1_Sorting is the only place that
 * writes that field, and each rebind rebuilds the filter from the current box values.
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
namespace mivetia.HTDD.Jiankong
{
    public class HuiKuanJL : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox HtDdName;
        protected TextBox KhName;
        protected TextBox Starttime;
        protected TextBox Endtime;
        protected Button SearchData;
        protected Button Button2;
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
        /// <summary>
        /// Carries the current ORDER BY clause between postbacks; when it is empty, rows come back
        /// in whatever order the query yields.
        /// </summary>
        protected HtmlInputHidden SortText;
        /// <summary>
        /// Holds the customer id compared with [D].KhId; the KhName box is made read-only and takes
        /// no part in the filter.
        /// </summary>
        protected TextBox KhId;
        protected TextBox HtDd;

        /// <summary>
        /// Database helper used for every query, count and sum on this page, and for GetFormatStr
        /// on each value placed into the SQL text.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
                #region 组合SQL语句
        /// <summary>
        /// 组合where的Sql语句
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Each condition starts with " and " so the result can follow the fixed WHERE in
            // DataBindToGridview; with all boxes empty it returns an empty string and no extra
            // filter applies.
            string whereSql = string.Empty;
            if (HtDd.Text != "")
            {
                whereSql = whereSql + " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }
            if (KhId.Text != "")
            {
                whereSql = whereSql + " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }            
            // The date filter applies only when both ends are filled; a single date is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = List.GetFormatStr(Starttime.Text);
                string end = List.GetFormatStr(Endtime.Text);
                // BETWEEN alone would drop a HuikuanRq later on the end day than the end value
                // itself, e.g. an afternoon time when end has no time part; the two datediff(dd,
                // ...)=0 checks keep any record on the same calendar day as start or end.
                whereSql = whereSql + " and ((HuikuanRq between '" + start + "'and  '" + end + "') or datediff(dd,HuikuanRq,'" + start + "')=0 or datediff(dd,HuikuanRq,'" + end + "')=0)";
            }
            return whereSql;
        }
        #endregion
        //加载
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no session user the page shows an alert, moves the parent window to the main
            // page, and Response.End stops the rest of the request, so no query runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                // Only the first GET binds here; on postbacks the grid is rebound by the event
                // handler that fired, which reads SortText and the filter boxes at that point.
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }

        }
        /// <summary>
        /// Readonly keeps the name and date boxes from being typed into, and each onclick returns
        /// the result of showwait or chkyema, where false cancels the postback.
        /// </summary>
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        #region 绑定GridView
        /// <summary>
        /// 绑定GridView
        /// </summary>
        /// <param name="Sqlsort"></param>
        /// <param name="SqlCreate"></param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty string, or " order by " followed by one run of word characters, dots
            // or brackets and an optional " desc", is kept, e.g. " order by A.Jine desc"; anything
            // else, such as a sort expression with a space or comma, leaves the query unsorted.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            // CHARINDEX wraps both sides in commas, so for a RyUsername of "u1,u2" it searches for
            // ",u2," inside ",u1,u2,", and a partial name like "u" does not match.
            string SqlCreateSelect = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string Sqlwhere = SqlCreateSelect + SqlCreate;                                                                                                            
            string ShenpiBhSql = "" + Sqlwhere + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not( ShenpiBhSql);
            GridView1.DataBind();
           
            // The count and sum repeat the FROM and WHERE of the row query, so the labels cover
            // all filtered rows rather than only the shown page.
            string SqlCreateCount = "select count(A.id) from  [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string SqlWhereCount = SqlCreateCount + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SqlWhereCount) + "";
            string Sumsql = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";
            SqlDataReader dr = List.GetList(Sumsql);
            if (dr != null)
            {
                if (dr.Read())
                {
                    try
                    {
                        // SUM over no rows gives NULL, which reads back as an empty string, so the
                        // label shows 0.00 instead of a blank; any exception while reading or
                        // formatting the value also falls back to 0.00.
                        if (dr["AllShuliang"].ToString() == "")
                        {
                            AllMoney.Text = "0.00";
                        }
                        else
                        {
                            // The N format adds group separators and the culture's default number
                            // of decimal places.
                            AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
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
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            if (dr != null) dr.Close();
            // PageCount and PageIndex are read after DataBind, since the grid only knows its page
            // count once it is bound.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // CommandName holds a 1-based page number that PagerButtonClick turns back into a
            // 0-based index; e.g. at PageIndex 2 (page 3) Prev gets "2" and Next gets "4", while
            // on the first page Prev stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next points to page 1 rather than page 2.
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion


        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows get hover handlers; footer and pager rows do not.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #region 排序事件
        /// <summary>
        /// 排序事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // Each sort click flips one shared direction stored in ViewState, starting with
            // descending, whatever the column; after an ascending sort, clicking a different
            // column sorts that column descending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            Sqlsort = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(Sqlsort, CreateMidSql());
            // Saving the clause after binding lets later paging and search postbacks keep this
            // order.
            SortText.Value = Sqlsort;
        }
        #endregion
        #region 分页按钮事件
        /// <summary>
        /// 分页按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The button's CommandName is a 1-based page number; a value Convert.ToInt32
                // cannot parse throws and the alert is shown instead.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;

                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion
        #region 分页GoTo按钮事件
        /// <summary>
        /// 分页GoTo按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Blank input gives one alert, "0" or a number above PageCount gives another, and
                // text that cannot be parsed throws into the catch; a negative number passes both
                // tests and is dropped by the range check below, leaving the page unchanged.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else if (GoPage.Text.Trim() != "")
                {
                    int index = int.Parse(GoPage.Text.Trim()) - 1;
                    if (index >= 0 && index < GridView1.PageCount)
                    {
                        GridView1.PageIndex = index;
                    }
                }
                // The grid is rebound whether or not the page changed, so it stays filled after
                // the alerts.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinding before the alert keeps the grid populated after a parse failure.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql()); 
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, so the filter boxes, the sort and
            // the page index all return to their initial state.
            Response.Redirect("HuiKuanJL.aspx");
        }
    }
}
