/*
 * Lists payment records joined to their purchase and supplier, filtered by a query-string mode and
 * limited to purchases owned by users the signed-in user may see, with a row count and an amount
 * total. Page_Load rejects requests without a session user; on the first request it wires client
 * click handlers and binds the grid. CreateMidSql turns the query string into extra WHERE
 * conditions plus a title in ViewState, and DataBindToGridview runs the list, count and sum
 * queries with that same suffix. The ORDER BY clause lives in the hidden SortText field, and each
 * paging or sorting postback rebuilds the filter from the query string before rebinding.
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
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Text;
using System.Text.RegularExpressions;
using ixvetro.Public;
//---资源导入-------------------------------
using mivetia;

namespace mivetia.Fenxi.Caigou
{
    public class FuKuanJLlist : System.Web.UI.Page
    {
        /// <summary>
        /// Control fields for the page markup; ASP.NET fills them by matching their names to the
        /// control IDs.
        /// </summary>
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

        /// <summary>
        /// One List instance per request serves every query the page runs, including the reader
        /// lookups in CreateMidSql.
        /// </summary>
        Db List = new Db();
        BindDrowDownList list = null;

        /// <summary>
        /// 只保留数字编号
        /// </summary>
        private string GetIdList(string ids)
        {
            // Starting with "0" keeps the IN list non-empty, so "id in (0)" matches nothing
            // instead of being invalid SQL when no id parses; for example " 3,x, 7" becomes
            // "0,3,7".
            StringBuilder idList = new StringBuilder("0");
            if (ids != null)
            {
                foreach (string id in ids.Split(','))
                {
                    int value;
                    // Tokens that are not whole numbers are dropped silently; int.TryParse also
                    // accepts a sign, so "-2" is kept.
                    if (int.TryParse(id.Trim(), out value))
                    {
                        idList.Append(",").Append(value);
                    }
                }
            }
            return idList.ToString();
        }

        #region 组合SQL查询语句
        /// <summary>
        /// 组合SQL查询语句
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Starts empty so that an unmatched Key adds no filter; every fragment starts with "
            // and" because it is appended after the fixed WHERE clause in DataBindToGridview.
            string CreateSql = string.Empty;

            /////////////////////////////////////////////////////////////////////月度统计
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Each branch tests Key on its own rather than with else-if, but one request
                // carries a single Key value, so at most one branch adds conditions; a request
                // without Key makes ToString throw here.
                CreateSql = CreateSql + " and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>付款月度统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            /////////////////////////////////////////////////////////////////
            ///////////////////////////////////////////按人员统计
            if (Request.QueryString["Key"].ToString() == "2")
            {
                CreateSql = CreateSql + "  and D.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                // The real name is looked up only for the title; the filter itself uses the
                // username.
                string ID = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";

                SqlDataReader iString = List.GetList(ID);

                // When the username has no row, Read returns false and no title is set for this
                // mode.
                if (iString != null && iString.Read())
                {
                    ViewState["Title"] = "<font color=red>付款人员/月度统计，</font><font color=blue>员工：" + iString["realname"].ToString() + "," + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                if (iString != null)
                {
                    iString.Close();
                }
            }
            ///////////////////////////////////////////
            ///////////////////////////////////////////按个人时间段统计
            if (Request.QueryString["Key"].ToString() == "3")
            {
                // Only the start parts go through GetFormatStr; the end parts are parsed by
                // DateTime.Parse below, which throws on a value it cannot read.
                string SDateTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDateTime = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";

                // The end bound moves to the last day of the end month: first of the month, plus
                // one month, minus one day; EMonth=2 gives the last day of February, 28 or 29
                // depending on the year.
                DateTime time = DateTime.Parse(EDateTime);
                time = time.AddMonths(1);
                // Concatenation formats the DateTime with the current culture's default pattern,
                // so the SQL literal has a midnight time part.
                EDateTime = "" + time.AddDays(-1) + "";

                // BETWEEN alone would leave out records later on the end day, because the bound is
                // at midnight; the datediff(dd,...)=0 tests add any record on the same calendar
                // day as either bound.
                CreateSql = CreateSql + "  and D.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.HuikuanRq between '" + SDateTime + "'and  '" + EDateTime + "') or datediff(dd,A.HuikuanRq,'" + SDateTime + "')=0 or datediff(dd,A.HuikuanRq,'" + EDateTime + "')=0) ";

                string ID = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";

                SqlDataReader iString = List.GetList(ID);

                if (iString != null && iString.Read())
                {
                    ViewState["Title"] = "<font color=red>付款人员/月度统计，</font><font color=blue>员工：" + iString["realname"].ToString() + "," + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
                if (iString != null)
                {
                    iString.Close();
                }
            }
            /////////////////////////////////////////

            ///////////////////////////////////////////按部门统计
            if (Request.QueryString["Key"].ToString() == "4")
            {
                string nameList = null;
                string Cpt = null;

                // UserId is a comma list of user ids; GetIdList reduces it to numbers before it
                // reaches the IN clause.
                string RencaiId = "select username,realname  from qp_crm_Username where id in (" + GetIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader Rs = List.GetList(RencaiId);
                while (Rs.Read())
                {
                    // Builds a quoted list such as "'a','b'," and a matching name list "A,B," for
                    // the title.
                    nameList = nameList + "'" + List.GetFormatStr(Rs["username"].ToString()) + "',";
                    Cpt = Cpt + "" + Rs["realname"] + ",";
                }
                Rs.Close();
                // The closing "'0'" ends the trailing comma and keeps the list non-empty when no
                // users were found.
                nameList = nameList + "'0'";
                CreateSql = CreateSql + "  and D.username in (" + nameList + ")";
                CreateSql = CreateSql + "  and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                // Cpt already ends with a comma, so the title shows two commas in a row after the
                // names; with no matching users Cpt is null and the names part is empty.
                ViewState["Title"] = "<font color=red>付款人员/月度统计，</font><font color=blue>员工：" + Cpt + "," + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

            }
            ///////////////////////////////////////////////////
            ////////////////////////按部门时间段统计
            if (Request.QueryString["Key"].ToString() == "5")
            {
                string SDateTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDateTime = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";

                // Same end-of-month step as in mode 3.
                DateTime time = DateTime.Parse(EDateTime);
                time = time.AddMonths(1);
                EDateTime = "" + time.AddDays(-1) + "";

                string nameList = null;
                string Cpt = null;
                string RencaiId = "select username,realname  from qp_crm_Username where id in (" + GetIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader Rs = List.GetList(RencaiId);
                while (Rs.Read())
                {
                    nameList = nameList + "'" + List.GetFormatStr(Rs["username"].ToString()) + "',";
                    Cpt = Cpt + "" + Rs["realname"] + ",";
                }
                Rs.Close();
                nameList = nameList + "'0'";

                // Combines the user list from mode 4 with the date range from mode 3.
                CreateSql = CreateSql + "  and D.username in (" + nameList + ") and ((A.HuikuanRq between '" + SDateTime + "'and  '" + EDateTime + "') or datediff(dd,A.HuikuanRq,'" + SDateTime + "')=0 or datediff(dd,A.HuikuanRq,'" + EDateTime + "')=0) ";
                ViewState["Title"] = "<font color=red>付款人员/月度统计，</font><font color=blue>员工：" + Cpt + "," + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }


            ////////////////////////////////////////////////////
            ///////////////////////按分类/月度统计
            if (Request.QueryString["Key"].ToString() == "6")
            {
                CreateSql = CreateSql + "  and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "' and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                // The category code is shown through TypeCode against qp_crm_DataFile, while the
                // filter compares the raw code in A.Fenlei.
                ViewState["Title"] = "<font color=red>付款分类/月度统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //////////////////////////
            ////////////////////////按分类，时间段统计
            if (Request.QueryString["Key"].ToString() == "7")
            {
                string SDateTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDateTime = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";

                DateTime time = DateTime.Parse(EDateTime);
                time = time.AddMonths(1);
                EDateTime = "" + time.AddDays(-1) + "";

                // Category filter with the day-inclusive date range from mode 3.
                CreateSql = CreateSql + "  and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "' and ((A.HuikuanRq between '" + SDateTime + "'and  '" + EDateTime + "') or datediff(dd,A.HuikuanRq,'" + SDateTime + "')=0 or datediff(dd,A.HuikuanRq,'" + EDateTime + "')=0) ";
                ViewState["Title"] = "<font color=red>付款分类/月度统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }


            /////////////////////////

            //////////////////////////全部分类/月度统计
            if (Request.QueryString["Key"].ToString() == "8")
            {
                // Same condition as mode 1; only the title differs.
                CreateSql = CreateSql + " and Year(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.HuikuanRq)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>付款分类/月度统计，</font><font color=blue>所有分类，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            ////////////////////////////////


            //////////////////////////全部分类，时间段统计
            if (Request.QueryString["Key"].ToString() == "9")
            {
                string SDateTime = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                string EDateTime = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";

                DateTime time = DateTime.Parse(EDateTime);
                time = time.AddMonths(1);
                EDateTime = "" + time.AddDays(-1) + "";

                // Date range alone, with no user or category restriction.
                CreateSql = CreateSql + " and ((A.HuikuanRq between '" + SDateTime + "'and  '" + EDateTime + "') or datediff(dd,A.HuikuanRq,'" + SDateTime + "')=0 or datediff(dd,A.HuikuanRq,'" + EDateTime + "')=0) ";
                ViewState["Title"] = "<font color=red>付款分类/月度统计，</font><font color=blue>所有分类，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            ////////////////////////////////

            if (Request.QueryString["Key"].ToString() == "10")//付款员工
            {
                // No date condition: every payment on purchases owned by this user that passes the
                // visibility rule.
                CreateSql = CreateSql + " and D.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";

                string ID = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";

                SqlDataReader iString = List.GetList(ID);

                if (iString != null && iString.Read())
                {
                    ViewState["Title"] = "<font color=red>付款人员分布，</font><font color=blue>员工：" + iString["realname"].ToString() + "，</font>";
                }
                if (iString != null)
                {
                    iString.Close();
                }
            }

            if (Request.QueryString["Key"].ToString() == "11")//付款方式
            {
                // Filters on the payment method code in A.Fangshi; the title shows its TypeCode
                // text.
                CreateSql = CreateSql + " and A.Fangshi = '" + List.GetFormatStr(Request.QueryString["Fangshi"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>付款方式统计，</font><font color=blue>付款方式：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fangshi"].ToString()) + "，</font>";
            }

            if (Request.QueryString["Key"].ToString() == "12")//付款分类统计
            {
                // Category filter without a date condition, unlike modes 6 and 7.
                CreateSql = CreateSql + " and A.Fenlei = '" + List.GetFormatStr(Request.QueryString["Fenlei"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>付款分类统计，</font><font color=blue>分类：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"].ToString()) + "，</font>";
            }

            return CreateSql;
        }
        #endregion

        #region	Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request; page fields do not survive between requests.
            list = new BindDrowDownList(List);

            // Without a session user the script alerts, sends the parent frame to the entry page,
            // and Response.End stops the request, so neither binding nor event handlers run.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                BindAttribute();
                // SortText is empty on the first request, so the initial list has no ORDER BY.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        #endregion

        #region 模拟office右键功能
        /// <summary>
        /// 模拟office右键功能
        /// </summary>
        public void BindAttribute()
        {
            // Each handler returns the client function's result; when it returns false the browser
            // cancels the click and no postback happens.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";

            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion

        #region 绑定gridview
        /// <summary>
        /// 绑定gridview
        /// </summary>
        /// <param name="Sqlsort">排序规则</param>
        /// <param name="SqlCreate">组合的SQL语句</param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty string or " order by <column>" with an optional " desc" is accepted,
            // the column being word characters, dots and brackets; " order by A.Jine desc" passes,
            // and anything else falls back to no ordering.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }

            // Visibility rule: the purchase owner D.Username must appear in the comma list
            // RyUsername of the qp_crm_JianKong row whose ZgUsername is the session user. Commas
            // are added on both sides so "ab" is not matched inside "cab". With no such row the
            // subquery yields NULL, the concatenation is NULL under SQL Server's default setting,
            // and no records pass.
            string SqlAll = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,D.Username,D.Realname from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0" + SqlCreate;

            // The ORDER BY goes after the mode conditions, so the validated sort clause always
            // ends the statement.
            string SqlString = "" + SqlAll + " " + Sqlsort + "";

            GridView1.DataSource = List.GetGrid_Pages_not(SqlString);

            GridView1.DataBind();

            //总记录数

            string CountSql = "select count(A.id) from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0" + SqlCreate;

            // Counts every matching record, not only the rows on the current page.
            CountsLabel.Text = "" + List.GetCount(CountSql) + "";

            // Same joins and conditions again, summing A.Jine across all matching records.
            string AllSql = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";

            SqlDataReader iString = List.GetList(AllSql);

            if (iString != null && iString.Read())
            {
                try
                {
                    // SUM over no rows returns NULL, which converts to an empty string, so the
                    // total shows "0.00".
                    if (iString["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // "{0:N}" formats with group separators and two decimals in the current
                        // culture, such as 12,345.60.
                        AllMoney.Text = string.Format("{0:N}", iString["AllShuliang"]);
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

            if (iString != null)
            {
                iString.Close();
            }

            // Both labels read the grid after binding, so they reflect the page index set by the
            // calling handler.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1); //PageIndex返回的是从0开始的索引  

            // CommandName holds 1-based page numbers, and PagerButtonClick subtracts one to get
            // the grid index.
            btnFirst.CommandName = "1";
            // On the first page Prev stays at page 1; otherwise PageIndex is already the previous
            // page's 1-based number, so index 2 (page 3) gives "2".
            btnPrev.CommandName = (GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString());
            // Next is PageIndex+2, the following page's 1-based number; a single-page grid gets
            // "1".
            btnNext.CommandName = (GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString());
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion

        #region  处理gridview得数据
        /// <summary>
        /// 处理得数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows get the hover highlight; footer and pager rows are left as they
            // are.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion

        #region 排序事件
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // a holds the ORDER BY clause being built for this click.
            string a = "";
            // The direction in ViewState alternates on every click whatever the column, starting
            // with " desc"; the second click sorts ascending by leaving the suffix empty.
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "";
            }

            // e.SortExpression comes from the column definitions; DataBindToGridview still checks
            // the clause against its pattern.
            a = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(a, CreateMidSql());
            // Saved after binding so later paging postbacks keep this order.
            SortText.Value = a;
        }
        #endregion

        #region ------------查询
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // sender must be one of the pager LinkButtons; a CommandName that is not a number
                // throws and falls through to the alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The alert is written into the response, and the grid is not rebound in this
                // case.
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion

        #region----页数
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int GridViewIndex_Int32;
                // Empty input alerts but still rebinds below, keeping the current page.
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

                        // A negative entry such as "-3" passes both checks above, gives index -4,
                        // and fails the range test, so the page stays the same.
                        GridViewIndex_Int32 = int.Parse(GoPage.Text.Trim()) - 1;
                        if (GridViewIndex_Int32 >= 0 && GridViewIndex_Int32 < GridView1.PageCount)
                        {
                            GridView1.PageIndex = GridViewIndex_Int32;
                        }
                    }
                }
                // Rebinds in every branch, since Page_Load does not bind on postback.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinds before the alert so the grid still shows the current page after bad
                // input.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion

    }
}
