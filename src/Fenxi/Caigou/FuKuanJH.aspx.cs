/*
 * Shows a paged, sortable grid of payment-plan rows (qp_crm_FuKuanJH) for purchases owned by users
 * under the logged-in manager, with a row count and an A.Jine total. CreateMidSql reads the query
 * string's Key (1–5) to build an extra WHERE fragment and a ViewState title. DataBindToGridview
 * appends that fragment to the same base filter used for the grid, the count and the sum. The
 * first load, the sort handler, the pager buttons and the Go button all call DataBindToGridview
 * with the sort clause kept in the SortText hidden field, so the filter and the order survive
 * postbacks. Values taken from the query string are reduced to digits, integer lists or
 * whitelisted sort clauses before they are placed in SQL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Caigou
{
    public class FuKuanJH : System.Web.UI.Page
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

        Db List = new Db();
        BindDrowDownList list = null;

        /// <summary>
        /// 只保留数字字符
        /// </summary>
        private static string SafeNumber(string value)
        {
            // value must not be null. Every non-digit character is dropped, so "a1b2" becomes
            // "12", and an input with no digits gives an empty string.
            string result = string.Empty;
            foreach (char ch in value)
            {
                if (ch >= '0' && ch <= '9')
                    result += ch;
            }
            return result;
        }

        /// <summary>
        /// 只保留以逗号分隔的整数编号
        /// </summary>
        private static string SafeIdList(string value)
        {
            // Null input or input with no valid integers gives an empty string; otherwise the
            // parsed integers are rejoined with commas, so " 3, x,5" becomes "3,5".
            string result = string.Empty;
            if (value == null)
                return result;
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    result += (result == string.Empty ? "" : ",") + id;
            }
            return result;
        }

        /// <summary>
        /// 只接受由表格列排序表达式组成的排序子句
        /// </summary>
        private string SortClause(string value)
        {
            // Empty input means no ordering.
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            foreach (DataControlField field in GridView1.Columns)
            {
                string expr = field.SortExpression;
                if (string.IsNullOrEmpty(expr))
                    continue;
                // A match must be exact, with single spaces and a leading space, which is the form
                // GridView1_Sorting produces; anything else returns an empty string, so no ORDER
                // BY is added.
                if (value == " order by " + expr || value == " order by " + expr + " desc")
                    return value;
            }
            return string.Empty;
        }

        /// <summary>
        /// 创建Sql的中间部分
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Key must be present in the query string, or ToString throws. Keys other than 1–5 add
            // no condition and set no title.
            string CreateMidSql = string.Empty;
            string checksql, s, username;
            SqlDataReader reader;
            //条件1
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 narrows the results to one year and month of A.HuikuanRq.
                CreateMidSql += " and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>付款计划月度统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //条件2
            if (Request.QueryString["Key"].ToString() == "2")
            {
                // Key 2 adds the owning user to the month filter; the title is only set when that
                // username is found.
                CreateMidSql += "  and D.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                checksql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                reader = List.GetList(checksql);
                if (reader != null && reader.Read())
                {
                    ViewState["Title"] = "<font color=red>付款计划人员/月度统计，</font><font color=blue>员工：" + reader["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                if (reader != null)
                    reader.Close();
            }
            //条件3
            if (Request.QueryString["Key"].ToString() == "3")
            {
                // Start of the range: the first day of the start month, built from digit-only
                // parts.
                string startDate = "" + SafeNumber(Request.QueryString["SYear"].ToString()) + "-" + SafeNumber(Request.QueryString["SMonth"].ToString()) + "-01";
                DateTime dtTmp;
                // The first of the month after the end month, so stepping back one day lands on
                // the last day of the end month: EMonth 2 gives the first of month 3, and minus
                // one day gives the last day of month 2.
                dtTmp = (DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01")).AddMonths(1);
                // The default DateTime.ToString format puts the end date at midnight, in the
                // current culture's layout.
                string endDate = "" + dtTmp.AddDays(-1) + "";
                // BETWEEN with a midnight end point would leave out rows later on the last day, so
                // the datediff(dd, …)=0 checks add every row that falls on the start day or the
                // end day.
                CreateMidSql += "  and D.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.HuikuanRq between '" + startDate + "'and  '" + endDate + "') or datediff(dd,A.HuikuanRq,'" + startDate + "')=0 or datediff(dd,A.HuikuanRq,'" + endDate + "')=0) ";
                checksql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                reader = List.GetList(checksql);
                if (reader != null && reader.Read())
                {
                    ViewState["Title"] = "<font color=red>付款计划人员/月度统计，</font><font color=blue>员工：" + reader["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
                if (reader != null)
                    reader.Close();
            }

            //条件4
            if (Request.QueryString["Key"].ToString() == "4")
            {
                username = null;
                s = null;
                // Key 4 maps the UserId list to usernames and real names; s collects real names,
                // each followed by a comma, for the title.
                checksql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                reader = List.GetList(checksql);
                while (reader.Read())
                {
                    username += "'" + List.GetFormatStr(reader["username"].ToString()) + "',";
                    s += "" + reader["realname"] + ",";

                }
                reader.Close();
                // The closing '0' follows the trailing comma, so the IN list stays well formed:
                // two users give 'u1','u2','0', and no users give just '0'.
                username += "'0'";
                CreateMidSql += "  and D.username in (" + username + ")  and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>付款计划人员/月度统计，</font><font color=blue>员工：" + s + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //条件5
            if (Request.QueryString["Key"].ToString() == "5")
            {
                // Key 5 combines the Key 3 date range with the Key 4 user list.
                string startDate = "" + SafeNumber(Request.QueryString["SYear"].ToString()) + "-" + SafeNumber(Request.QueryString["SMonth"].ToString()) + "-01";
                DateTime dtTmp;
                dtTmp = (DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01")).AddMonths(1);
                string endDate = "" + dtTmp.AddDays(-1) + "";
                username = null;
                s = null;
                checksql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                reader = List.GetList(checksql);
                while (reader.Read())
                {
                    username += "'" + List.GetFormatStr(reader["username"].ToString()) + "',";
                    s += "" + reader["realname"] + ",";
                }
                reader.Close();
                username += "'0'";
                CreateMidSql += "  and D.username in (" + username + ") and ((A.HuikuanRq between '" + startDate + "'and  '" + endDate + "') or datediff(dd,A.HuikuanRq,'" + startDate + "')=0 or datediff(dd,A.HuikuanRq,'" + endDate + "')=0) ";
                ViewState["Title"] = "<font color=red>付款计划人员/月度统计，</font><font color=blue>员工：" + s + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }

            // The fragment starts with " and", so callers can append it straight after their base
            // WHERE clause.
            return CreateMidSql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    // SortText.Value is empty on the first load, so the first bind has no ORDER
                    // BY.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }

        #region 绑定控件属性
        public void BindAttribute()
        {
            // Each handler returns the client function's result, so a false return cancels the
            // postback.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion 绑定控件属性


        #region 绑定gridview
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The base WHERE clause is repeated in the count and sum queries below, so all three
            // cover the same rows once SqlCreate is appended.
            string sql = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,D.Username,D.Realname from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            sql = sql + SqlCreate;

            string createsql;
            // The sort value is checked again against the grid's own sort expressions, since it
            // comes back from a hidden field.
            createsql = "" + sql + " " + SortClause(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(createsql);
            GridView1.DataBind();

            string getcountsql, checksql, s;
            SqlDataReader reader;
            getcountsql = "select count(A.id) from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            getcountsql = getcountsql + SqlCreate;
            // CountsLabel shows the number of rows across all pages, not just the current page.
            CountsLabel.Text = "" + List.GetCount(getcountsql) + "";

            //总数合计
            s = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";
            reader = List.GetList(s);
            if (reader != null && reader.Read())
            {
                try
                {
                    if (reader["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";

                    }
                    else
                    {
                        // The "N" format adds group separators and, in most cultures, two
                        // decimals: 1234.5 shows as "1,234.50".
                        AllMoney.Text = string.Format("{0:N}", reader["AllShuliang"]);
                    }
                }
                catch
                {
                    // A value that cannot be formatted falls back to "0.00".
                    AllMoney.Text = "0.00";
                }
            }
            else
            {
                AllMoney.Text = "0.00";

            }
            if (reader != null)
                reader.Close();

            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            //上一页
            btnFirst.CommandName = "1";
            // The CommandName values hold 1-based page numbers, and PagerButtonClick subtracts
            // one. At PageIndex 3 (page 4), Prev holds "3" and Next holds "5".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next holds "1"; otherwise it holds the page after the current
            // one, even on the last page.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : ((int)(GridView1.PageIndex + 2)).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();

        }
        #endregion 绑定gridview

        #region RowDataBound事件
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType eRow = e.Row.RowType;

            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }
        #endregion RowDataBound事件

        #region GridView排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string strSort = "";
            // One direction is shared by all columns and flips on each click: the first click
            // sorts descending, the next ascending, and so on.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";
            strSort = " order by " + e.SortExpression + ViewState["SortDirection"] + "";
            DataBindToGridview(strSort, CreateMidSql());
            // Storing the clause in the hidden field lets later pager and Go postbacks keep this
            // order.
            SortText.Value = strSort;
        }
        #endregion GridView排序

        #region 绑定分页按钮的事件
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A CommandName that cannot be converted, or that leads to an index the grid
                // rejects, throws and shows the "not that many pages" alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion 绑定分页按钮的事件

        #region GO按钮事件
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {

                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    // A value above PageCount, or exactly "0", only shows an alert, and the grid
                    // is rebound on the current page.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        int intGoPage;
                        if (GoPage.Text.Trim() != "")
                        {
                            // Text like "-2" gets past the check above, but the range test leaves
                            // PageIndex unchanged.
                            intGoPage = int.Parse(GoPage.Text.Trim()) - 1;
                            if (intGoPage >= 0 && intGoPage < GridView1.PageCount)
                            {
                                GridView1.PageIndex = intGoPage;
                            }
                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Text that is not a number throws in Convert.ToInt32, so the grid is rebound on
                // its current page before the alert is shown.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");

            }
        }
        #endregion GO按钮事件
    }
}
