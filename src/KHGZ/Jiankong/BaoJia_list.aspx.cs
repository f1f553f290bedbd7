/*
 * Shows rows of qp_crm_BaoJia, joined with product and customer rows, in a sortable, paged
 * GridView, limited to customers that the logged-in supervisor is set up to watch. Page_Load
 * checks the session and, on the first request only, wires client handlers and binds the grid. On
 * every bind, CreateMidSql turns the Key query parameter (1 to 4) into an extra WHERE fragment and
 * sets a ViewState title. The sort clause is kept in the hidden SortText field, so the paging and
 * go-to-page handlers reuse it with a freshly rebuilt filter on each postback.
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
using System.Text.RegularExpressions;
namespace mivetia.KHGZ.Jiankong
{
    public partial class BaoJia_list : System.Web.UI.Page
    {
        /// <summary>
        /// Shared database helper behind every query, reader and count on this page.
        /// </summary>
        ixvetro.Public.Db List=new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        //只保留整数编号
        private string SafeIdList(string ids)
        {
            // Splits on commas and keeps only the parts that parse as integers, then rejoins them,
            // so " 5, abc,007" becomes "5,7".
            string result = "";
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        result += (result == "" ? "" : ",") + id;
                }
            }
            // Returns "0" when nothing parses, so the caller's IN (...) list is never empty.
            return result == "" ? "0" : result;
        }
        
        //条件查询
        public string CreateMidSql()
        {
            string MidSql = string.Empty;
           
            //按月份查询的SQL语句组合
            if (Request.QueryString["key"] != null)
            {
                //按月份查询
                if (Request.QueryString["Key"].ToString() == "1")
                {
                    // Key 1 selects one user's rows whose Shijian falls in the given year and
                    // month.
                    MidSql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString())+ "' and Year(Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                    string SqlInfo = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                    SqlDataReader drInfo = List.GetList(SqlInfo);
                    // The title is set only when the username matches a row, and the reader is
                    // closed in either case.
                    if (drInfo != null && drInfo.Read())
                        ViewState["Title"] = "<font color=red>报价记录人员/月度统计，</font><font color=blue>员工：" + drInfo["realname"].ToString() +"" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                    if (drInfo != null)
                        drInfo.Close();
                }
                if (Request.QueryString["Key"].ToString() == "2")
                {
                    // Key 2 is a month range for one user. It starts on the first day of
                    // SYear-SMonth.
                    string BeginDate = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                    string EndDate = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                    // The end month is turned into its last day by taking the first of the month,
                    // adding a month and going back one day. For example, EMonth 2 goes to the
                    // first of March and then to the last day of February, whether that is the
                    // 28th or 29th.
                    DateTime Et = DateTime.Parse(EndDate);
                    Et = Et.AddMonths(1);
                    // The DateTime is turned into text with its default server-culture format,
                    // time of day included.
                    EndDate = "" + "" + Et.AddDays(-1) + "" + "";
                    // BETWEEN stops at midnight of each bound, so the two datediff(dd)=0 tests add
                    // rows from any time on the first or last day.
                    MidSql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((Shijian between '" + BeginDate + "'and  '" + EndDate + "') or datediff(dd,Shijian,'" + BeginDate + "')=0 or datediff(dd,Shijian,'" + EndDate + "')=0) ";
                    string SqlInfo = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                    SqlDataReader drInfo = List.GetList(SqlInfo);
                    if (drInfo != null && drInfo.Read())
                        ViewState["Title"] = "<font color=red>报价记录人员/月度统计，</font><font color=blue>员工：" + drInfo["realname"].ToString() +"" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                    if (drInfo != null)
                        drInfo.Close();
                }
                //按部门查询
                if (Request.QueryString["Key"].ToString() == "3")
                {
                    string UserName=null;
                    string SumUserName=null;
                    // Key 3 maps the numeric ids in UserId to usernames and real names, then
                    // filters on year and month as in Key 1.
                    string SqlC = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                    SqlDataReader drC = List.GetList(SqlC);
                    while (drC.Read())
                    {
                        UserName += "'" + drC["username"] + "',";
                        SumUserName += "" + drC["realname"] + ",";
                    }
                    drC.Close();
                    UserName += "'0'";
                    MidSql += "and C.username in (" + UserName + ")  and Year(Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                    // SumUserName stays null when no user matched, and concatenating null yields
                    // an empty name here.
                    ViewState["Title"] = "<font color=red>报价记录人员/月度统计，</font><font color=blue>员工：" + SumUserName +"" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                // Key 4 combines the user-id lookup from Key 3 with the month range from Key 2.
                if (Request.QueryString["Key"].ToString() == "4")
                {
                    string BeginDate = "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "-" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "-01";
                    string EndDate = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                    DateTime Et = DateTime.Parse(EndDate);
                    Et = Et.AddMonths(1);
                    EndDate = "" + "" + Et.AddDays(-1) + "" + "";
                    string UserName=null;
                    string SumUserName=null;
                    string SqlC = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                    SqlDataReader drC = List.GetList(SqlC);
                    while (drC.Read())
                    {
                        UserName += "'" + drC["username"] + "',";
                        SumUserName += "" + drC["realname"] + ",";
                    }
                    drC.Close();
                    UserName += "'0'";
                    MidSql += "and C.username in (" + UserName + ") and ((Shijian between '" + BeginDate + "'and  '" + EndDate + "') or datediff(dd,Shijian,'" + BeginDate + "')=0 or datediff(dd,Shijian,'" + EndDate + "')=0) ";
                    ViewState["Title"] = "<font color=red>报价记录人员/月度统计，</font><font color=blue>员工：" + SumUserName + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
            }
            // With no key the fragment is empty, and only the supervisor filter in
            // DataBindToGridview applies.
            return MidSql;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Response.End stops the request after the script is written, so no binding happens
            // without a session user.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Postbacks skip this, because each event handler rebinds with the current page
                // index and sort.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value,CreateMidSql());
                }
            }
        }

        //绑定控件属性
        public void BindAttribute()
        {
            // Returning the client function's result lets it cancel the postback by returning
            // false.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";

            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        public void DataBindToGridview(string Sqlsort,string SqlCreate)
        {
            //只接受有效的排序语句
            if (!string.IsNullOrEmpty(Sqlsort) && !Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
                Sqlsort = "";

            //生成sql语句
            string Sql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.KhId,A.CpId,A.Shijian,A.Baojia,B.Mingcheng as CpName,C.ZhuJiJc as KhName,C.Username,C.Realname  from [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            // The base query keeps non-deleted customers whose Username appears in the
            // comma-separated RyUsername of the session user's JianKong row. Wrapping both sides
            // in commas makes CHARINDEX match whole names only, so "li" does not match inside
            // ",zli,".
            Sql += SqlCreate;

            //排序字段
            string sql = "";
            sql = "" + Sql  +" "+ Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
            //计算总记录
            string CountSql = "select count(A.id) from  [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            CountSql += SqlCreate; ;
            CountsLabel.Text = "" + List.GetCount(CountSql) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number that PagerButtonClick turns back into an
            // index. On page 3 (PageIndex 2), Prev gets "2" and Next gets "4". From the first
            // page, Prev stays at "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // When there is a single page, Next points back to page 1. On the last page of
            // several, it points one past PageCount.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        //加背景
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Only header and data rows get the hover-colour handlers; footer and pager rows are
            // left alone.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortString="";
            // The direction toggles on every sort click, whatever the column: the first click
            // sorts descending, the next ascending, and so on.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            // The column's SortExpression goes into the clause, and DataBindToGridview then checks
            // it against its pattern.
            sortString = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sortString, CreateMidSql());
            // Stored after binding so that later paging and go-to-page postbacks keep this order.
            SortText.Value = sortString;
           
            
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The sender's 1-based CommandName becomes a zero-based index. Any exception while
                // converting or binding shows the page-count alert instead.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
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
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");

                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");

                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            int index = int.Parse(GoPage.Text.Trim()) - 1;
                            if (index >= 0 && index < GridView1.PageCount)
                            {
                                GridView1.PageIndex = index;
                            }
                        }
                    }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Non-numeric input makes the conversion throw, so the grid is rebound on the
                // current page before the alert is written.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        }
}
