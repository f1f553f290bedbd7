/*
 * Shows a paged, sortable grid of qp_crm_HuiKuanJH rows joined to their contract and customer,
 * with a row count and the summed Jine amount. Rows are limited to customers whose Username
 * appears in the RyUsername list that qp_crm_JianKong holds for the session user. CreateMidSql
 * turns the query-string Key (1 to 5) into extra WHERE conditions and a ViewState title.
 * DataBindToGridview appends those conditions and an order-by clause to its base queries. The
 * first load and each sort, pager or go-to-page postback rebuild the fragment from the query
 * string, and the hidden SortText field carries the current order-by between postbacks.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Linq;


namespace mivetia.Fenxi.Hetong
{
    public class HuiKuanJH : System.Web.UI.Page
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

        /// <summary>
        /// Database helper that every query on this page goes through.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        #region 参数过滤
        /// <summary>
        /// 只保留数字（可选保留逗号）
        /// </summary>
        /// <param name="value">原始字符串</param>
        /// <param name="allowComma">是否保留逗号</param>
        /// <returns></returns>
        private static string KeepDigits(string value, bool allowComma)
        {
            // Keeps only the characters 0 to 9, plus commas when allowComma is true. For example
            // "1, 2x,3" becomes "1,2,3" with commas and "123" without, and null gives "".
            System.Text.StringBuilder Builder = new System.Text.StringBuilder();
            if (value != null)
            {
                foreach (char ch in value)
                {
                    if ((ch >= '0' && ch <= '9') || (allowComma && ch == ','))
                    {
                        Builder.Append(ch);
                    }
                }
            }
            return Builder.ToString();
        }

        /// <summary>
        /// 校验排序字符串
        /// </summary>
        /// <param name="Sqlsort">排序字符串</param>
        /// <returns></returns>
        private static string SafeSort(string Sqlsort)
        {
            // Accepts only the shape " order by Name" with an optional " desc", including the
            // leading space, where Name is letters, digits, underscore, dot or brackets. " order
            // by A.Jine desc" passes, while " order by A.Jine asc" or a list of columns gives "",
            // which means no ordering.
            if (Sqlsort == null || !System.Text.RegularExpressions.Regex.IsMatch(Sqlsort, @"^ order by [A-Za-z0-9_\.\[\]]+( desc)?$"))
            {
                return "";
            }
            return Sqlsort;
        }
        #endregion
        #region SQL语句整理
        /// <summary>
        /// 生成SQL语句
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Starts empty, and only the block matching Key appends to it, so an unmatched Key
            // leaves just the base filter. Key must be present, because ToString is called on it
            // directly.
            string SqlManParam = "";
            //月度统计
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 compares Year and Month as text, so Year=2024 and Month=3 appends
                // "Year(A.HuikuanRq)='2024' and Month(A.HuikuanRq)='3'".
                SqlManParam = SqlManParam + " and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>回款计划月度统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            //人员/月度统计
            if (Request.QueryString["Key"].ToString() == "2")
            {
                SqlManParam = SqlManParam + "  and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                string sql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                // This lookup only supplies the real name for the title. When no row comes back,
                // the title stays unset.
                SqlDataReader Reader = List.GetList(sql);
                if (Reader != null)
                {
                    if (Reader.Read())
                    {
                        ViewState["Title"] = "<font color=red>回款计划人员/月度统计，</font><font color=blue>员工：" + Reader["realname"] + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                    }
                }
                if (Reader != null)
                {
                    Reader.Close();
                }

            }

            //人员/季度统计
            if (Request.QueryString["Key"].ToString() == "3")
            {
                string SqlKey1 = "";       //开始时间
                string SqlKey2 = "";       //结束时间
                // Start of the range is the first day of the start month, built from the digits
                // only: SYear=2024 and SMonth=1 give "2024-1-01".
                SqlKey1 = "" + KeepDigits(Request.QueryString["SYear"].ToString(), false) + "-" + KeepDigits(Request.QueryString["SMonth"].ToString(), false) + "-01";
                // End of the range is the last day of the end month. For EYear=2024 and EMonth=2,
                // 2024-02-01 plus one month is 2024-03-01, and minus one day is 29 Feb 2024. It is
                // written out with the current culture's DateTime format, midnight time included.
                DateTime M_key = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                M_key = M_key.AddMonths(1);
                SqlKey2 = "" + M_key.AddDays(-1) + "";
                // BETWEEN alone would drop rows later on the end day, because SqlKey2 is at
                // midnight. The datediff(dd)=0 checks add any row dated on the first or last day,
                // whatever its time.
                SqlManParam = SqlManParam + "  and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.HuikuanRq between '" + SqlKey1 + "'and  '" + SqlKey2 + "') or datediff(dd,A.HuikuanRq,'" + SqlKey1 + "')=0 or datediff(dd,A.HuikuanRq,'" + SqlKey2 + "')=0) ";

                string sql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader Reader = List.GetList(sql);
                if (Reader != null)
                {
                    if (Reader.Read())
                    {
                        ViewState["Title"] = "<font color=red>回款计划人员/月度统计，</font><font color=blue>员工：" + Reader["realname"] + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                    }
                }
                if (Reader != null)
                {
                    Reader.Close();
                }
            }

            //合同管理部比较
            if (Request.QueryString["Key"].ToString() == "4")
            {
                string UserName = null;
                string RealName = null;
                // UserId is a comma-separated list of ids, cut down to digits and commas, so "3,7"
                // becomes "id in (3,7)".
                string SqlSelect = "select username,realname  from qp_crm_Username where id in (" + KeepDigits(Request.QueryString["UserId"], true) + ")";
                SqlDataReader Reader = List.GetList(SqlSelect);
                // Builds a quoted username list such as 'li','wang', and a name list "Li,Wang,"
                // for the title. Each entry ends with a comma.
                while (Reader.Read())
                {
                    UserName = UserName + "'" + Reader["username"] + "',";
                    RealName = RealName + "" + Reader["realname"] + ",";
                }
                Reader.Close();
                // The closing '0' ends the list after the last comma. When no user matched,
                // UserName is null and becomes just '0', so the IN list always has an entry.
                UserName = UserName + "'0'";
                SqlManParam = SqlManParam + "  and C.username in (" + UserName + ")  and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>回款计划人员/月度统计，</font><font color=blue>员工：" + RealName + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }

            //合同管理部比较/季度
            if (Request.QueryString["Key"].ToString() == "5")
            {
                string SqlKey1 = "";       //开始时间
                string SqlKey2 = "";       //结束时间
                // Key 5 combines Key 3's day-inclusive date range with Key 4's username list.
                SqlKey1 = "" + KeepDigits(Request.QueryString["SYear"].ToString(), false) + "-" + KeepDigits(Request.QueryString["SMonth"].ToString(), false) + "-01";
                DateTime M_key = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                M_key = M_key.AddMonths(1);
                SqlKey2 = "" + M_key.AddDays(-1) + "";

                string UserName = null;
                string RealName = null;
                string SqlSelect = "select username,realname  from qp_crm_Username where id in (" + KeepDigits(Request.QueryString["UserId"], true) + ")";
                SqlDataReader Reader = List.GetList(SqlSelect);
                while (Reader.Read())
                {
                    UserName = UserName + "'" + Reader["username"] + "',";
                    RealName = RealName + "" + Reader["realname"] + ",";
                }
                Reader.Close();
                UserName = UserName + "'0'";
                SqlManParam = SqlManParam + "  and C.username in (" + UserName + ") and ((A.HuikuanRq between '" + SqlKey1 + "'and  '" + SqlKey2 + "') or datediff(dd,A.HuikuanRq,'" + SqlKey1 + "')=0 or datediff(dd,A.HuikuanRq,'" + SqlKey2 + "')=0) ";
                ViewState["Title"] = "<font color=red>回款计划人员/月度统计，</font><font color=blue>员工：" + RealName + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            // Used by every binding call, so the filter stays tied to the query string and not to
            // page state.
            return SqlManParam;
        }
        #endregion
        #region 页面初次装载
        /// <summary>
        /// 页面初次装载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Same session check as the other pages, with Response.End stopping the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Binds only on the first request. Postbacks are bound again by the sort and pager
                // handlers, with the same filter and the saved sort.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }
        #endregion
        #region 设置控件属性
        /// <summary>
        /// 为控件设置属性
        /// </summary>
        public void BindAttribute()
        {
            // The client functions run before each postback, and a false return cancels it.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion
        #region GridView 绑定数据
        /// <summary>
        /// GridView 绑定数据
        /// </summary>
        /// <param name="Sqlsort">排序字符串</param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // A clause that fails the pattern becomes "", so the query is sent without ORDER BY.
            Sqlsort = SafeSort(Sqlsort);
            // CHARINDEX wraps both the customer's Username and the RyUsername list in commas, so
            // only whole entries match. With list "li,wang", ",wang," is found, but ",wan," is
            // not.
            string SqlMan = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname from [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            SqlMan = SqlMan + SqlCreate;
            // The filter fragment must come before the order-by, which has to end the statement.
            string FSql = "" + SqlMan + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(FSql);
            GridView1.DataBind();
            // The count uses the same joins and conditions as the grid query, without ordering, so
            // it counts the same rows.
            string FSqlCount = "select count(A.id) from  [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            FSqlCount = FSqlCount + SqlCreate;
            this.CountsLabel.Text = "" + List.GetCount(FSqlCount) + "";
            string SqlAll = "select sum(A.Jine) as AllShuliang from  [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  " + SqlCreate + " ";
            SqlDataReader List_Reader_Left_QQ = List.GetList(SqlAll);
            if (List_Reader_Left_QQ != null)
            {
                if (List_Reader_Left_QQ.Read())
                {
                    try
                    {
                        // SUM over no rows returns NULL, read as DBNull, whose text is "", so the
                        // label shows "0.00". Otherwise {0:N} adds group separators and two
                        // decimals, for example 12345.5 becomes "12,345.50" under en-US.
                        if (List_Reader_Left_QQ["AllShuliang"].ToString() == "")
                        {
                            AllMoney.Text = "0.00";
                        }
                        else
                        {
                            AllMoney.Text = string.Format("{0:N}", List_Reader_Left_QQ["AllShuliang"]);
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
            if (List_Reader_Left_QQ != null)
            {
                List_Reader_Left_QQ.Close();
            }

            // PageCount and PageIndex are read after DataBind, so they reflect this result.
            this.AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            this.CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // Each CommandName holds a 1-based target page that PagerButtonClick reduces by one.
            // On page 3 of 5, Prev gets "2", Next "4" and Last "5". On page 1, Prev stays "1", and
            // with a single page Next stays "1".
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion
        #region GridView1 - RowDataBound 绑定数据
        /// <summary>
        /// RowDataBound 绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType lb = e.Row.RowType;
            // Only header and data rows get the hover script, and pager and footer rows do not.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion
        #region GridView 排序
        /// <summary>
        /// GridView 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sql = "";
            // One direction flag is shared by all columns and flips on every click, so the first
            // sort is descending and the next is ascending, even on a different column.
            if ((ViewState["SortDirection"] == null) || (ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";
            // This builds exactly the " order by Name desc" shape that SafeSort accepts, as long
            // as the column's sort expression is a single name.
            Sql = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(Sql, CreateMidSql());
            // Saved only after binding, so the pager and go-to-page handlers reuse this order.
            SortText.Value = Sql;
        }
        #endregion
        #region 分页按钮
        /// <summary>
        /// 分页按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A non-numeric CommandName, or any failure while binding, lands in the catch and
                // shows the alert.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion 
        #region 跳转指定页面
        /// <summary>
        /// 跳转指定页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // An empty box, "0", or a number above PageCount only alerts. Text that is not a
                // number throws in Convert.ToInt32 and goes to the catch. "-1" passes these
                // checks, but its pageIndex of -2 fails the range test, so the page stays the
                // same.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if ((GoPage.Text.Trim().ToString() == "0") || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int pageIndex = int.Parse(this.GoPage.Text.Trim()) - 1;
                        if ((pageIndex >= 0) && (pageIndex < this.GridView1.PageCount))
                        {
                            GridView1.PageIndex = pageIndex;
                        }
                    }
                }
                // Rebinds on every path, including after the alerts, so the grid is shown again on
                // the current or chosen page.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinds before alerting, so the grid still shows after invalid input.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
    }
}
