/*
 * Lists JiaoWang contact records in a paged, sortable GridView, limited to customers whose
 * Username appears in the current user's watcher list and further narrowed by query-string
 * filters. CreateMidSql turns the query string into extra SQL conditions and a page title in
 * ViewState. DataBindToGridview joins those conditions to a fixed base query, binds the grid,
 * counts matching rows and sets up the pager buttons. The sort clause lives in the SortText hidden
 * field, so every handler (paging, jumping to a page, searching or sorting) rebinds with the
 * stored sort plus a filter rebuilt from the query string on each request.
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
using System.Data.OleDb;
using System.Text.RegularExpressions;
using ixvetro.Public;


namespace welvoto.menu
{
    public class JiaoWang_list : System.Web.UI.Page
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
        /// Returns text that begins with "and", so it can be appended straight after the base WHERE
        /// clause. With no recognised parameters it returns an empty string and the whole visible
        /// list is shown. The Leixing and Key filters are independent, so both can apply together.
        /// </summary>
        public string CreateMidSql()
        {
            string Sql = string.Empty;
            string strsql;
            SqlDataReader DuserReader;
            string users, srealnames, sqlFile;
            SqlDataReader objReader;
            if (Request.QueryString["Leixing"] != null)
            {
                // Type 0 means unclassified, so the title uses a fixed label instead of a TypeCode
                // lookup.
                if (Request.QueryString["Leixing"].ToString() == "0")
                {
                    Sql += " and A.Leixing = '0'";
                    this.ViewState["Title"] = "<font color=red>交往记录类型分布，</font><font color=blue>类型：未分类，</font>";
                }
                else
                {
                    Sql += " and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "'";
                    this.ViewState["Title"] = "<font color=red>交往记录类型分布，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leixing"].ToString()) + "，</font>";
                }
            }
            // Each Key value picks one report: 1 is one user in one month, 2 is one user over a
            // month range, 3 is several users in one month, 4 is several users over a month range,
            // and 5 is one customer. The username, UserId and date parameters a Key reads must be
            // present.
            if (Request.QueryString["key"] != null)
            {
                if (Request.QueryString["Key"].ToString() == "1")
                {
                    Sql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                    // The real name only feeds the title; if no user row is found, the title keeps
                    // whatever Leixing set, or none.
                    strsql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                    DuserReader = List.GetList(strsql);
                    if (DuserReader != null)
                    {
                        if (DuserReader.Read())
                        {
                            this.ViewState["Title"] = "<font color=red>交往记录人员/月度统计，</font><font color=blue>员工：" + DuserReader["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                        }
                    }
                    if (DuserReader != null)
                    {
                        DuserReader.Close();
                    }
                }
                if (Request.QueryString["Key"].ToString() == "2")
                {
                    string startsql, endsql, sstrsql;
                    DateTime dt;
                    // The range starts on the first day of SMonth in SYear.
                    startsql = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                    sstrsql = "";
                    // The range ends on the last day of EMonth, found by moving to the first of
                    // the next month and stepping back one day: EMonth 2 in a non-leap year gives
                    // the 28th. The value becomes text in the server's date format with a midnight
                    // time.
                    dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                    dt =dt.AddMonths(1);
                    endsql = sstrsql+dt.AddDays(-1).Date+"";
                    // The between test stops at midnight on the last day, so later records that
                    // day would fall outside it. The datediff checks add any record on the first
                    // or last calendar day, whatever its time.
                    Sql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((Shijian between '" + startsql + "'and  '" + endsql + "') or datediff(dd,Shijian,'" + startsql + "')=0 or datediff(dd,Shijian,'" + endsql + "')=0) ";
                    strsql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                    DuserReader = List.GetList(strsql);
                    if (DuserReader != null)
                    {
                        if (DuserReader.Read())
                        {
                            this.ViewState["Title"] = "<font color=red>交往记录人员/月度统计，</font><font color=blue>员工：" + DuserReader["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                        }
                    }
                    if (DuserReader != null)
                    {
                        DuserReader.Close();
                    }
                }
                
                if (Request.QueryString["Key"].ToString() == "3")
                {
                    users = null;
                    srealnames = null;
                    string userIds = Request.QueryString["UserId"];
                    // Only digits separated by commas are accepted, such as "3,12,40"; anything
                    // else falls back to 0, so the id list inside IN is always a plain list of
                    // numbers.
                    if (userIds == null || !Regex.IsMatch(userIds, @"^\d+(,\d+)*$"))
                    {
                        userIds = "0";
                    }
                    sqlFile = "select username,realname  from qp_crm_Username where id in (" + userIds + ")";
                    objReader = List.GetList(sqlFile);
                    while (objReader.Read())
                    {
                        users +="'"+ objReader["username"] + "',";
                        srealnames += "" + objReader["realname"] + ",";
                    }
                    objReader.Close();
                    // The closing '0' ends the list after the trailing comma and keeps IN
                    // non-empty when no ids match; two matched users give 'u1','u2','0'. The name
                    // list keeps its trailing comma in the title.
                    users += "'0'";
                    Sql += "and C.username in (" + users + ")  and Year(Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                    this.ViewState["Title"] = "<font color=red>交往记录人员/月度统计，</font><font color=blue>员工：" + srealnames + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

                }
                if (Request.QueryString["Key"].ToString() == "4")
                {
                    string startsql, endsql, sstrsql;
                    DateTime dt;
                    // Same month-range arithmetic as Key 2, combined with the multi-user list
                    // built the same way as Key 3.
                    startsql = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                    sstrsql = "";
                    dt = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                    dt = dt.AddMonths(1);
                    endsql = sstrsql + dt.AddDays(-1).Date + "";
                    users = null;
                    srealnames = null;
                    string userIds = Request.QueryString["UserId"];
                    if (userIds == null || !Regex.IsMatch(userIds, @"^\d+(,\d+)*$"))
                    {
                        userIds = "0";
                    }
                    sqlFile = "select username,realname  from qp_crm_Username where id in (" + userIds + ")";
                    objReader = List.GetList(sqlFile);
                    while (objReader.Read())
                    {
                        users += "'" + objReader["username"] + "',";
                        srealnames += "" + objReader["realname"] + ",";
                    }
                    objReader.Close();
                    users += "'0'";
                    Sql += "and C.username in (" + users + ") and ((Shijian between '" + startsql + "'and  '" + endsql + "') or datediff(dd,Shijian,'" + startsql + "')=0 or datediff(dd,Shijian,'" + endsql + "')=0) ";
                    this.ViewState["Title"] = "<font color=red>交往记录人员/月度统计，</font><font color=blue>员工：" + srealnames + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";

                }
                if (Request.QueryString["Key"].ToString() == "5")
                {
                    // khid selects one customer by id, and the title names that customer through
                    // TypeCode on the customer table.
                    Sql += " and  C.id = '" + List.GetFormatStr(Request.QueryString["khid"].ToString()) + "'";
                    this.ViewState["Title"] = "<font color=red>客户交往记录top10，</font><font color=blue>客户：" + List.TypeCode("qp_crm_Customer", Request.QueryString["khid"].ToString()) + "，</font>";
                }
            }
            return Sql;
        }
        /// <summary>
        /// Query helper for all SQL on this page.
        /// </summary>
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // A missing session user ends the response after an alert and a redirect of the parent
            // window to the login page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Only the first load binds here; on postbacks the event handlers rebind the grid.
                if (!this.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }
        /// <summary>
        /// Each onclick returns its script's result, so a false result stops the postback before
        /// the server sees the click.
        /// </summary>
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
            // Only an empty string, or " order by " with one column name and an optional " desc",
            // gets through, such as " order by A.Shijian desc"; anything else means no sorting.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^( order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }

            // The count query below uses the same watcher-list filter, and both get SqlCreate, so
            // the total label matches the rows in the grid.
            string strsql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.KhId,A.Lxr,A.Zhuti,A.Shijian,A.CyName,C.ZhuJiJc as KhName,C.Username,C.Realname  from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 ";

            string critera1 = strsql + SqlCreate;
            string sql_Open;

            sql_Open = "" + critera1 + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sql_Open);
            GridView1.DataBind();
            string strsql1 = "select count(A.id) from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 ";
            string critera2 = strsql1 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(critera2) + "";
            // PageCount and PageIndex are read after DataBind so they reflect the new data; the
            // labels show 1-based page numbers.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);

            // CommandName holds the 1-based target page, which PagerButtonClick turns back into an
            // index. At index 2 (page 3), Prev gets "2" and Next gets "4"; on the first page Prev
            // stays "1", and with one page Next stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                    break;
            }
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string order_by = "";

            // The direction flips on every sort click, whatever column is clicked: the first click
            // sorts descending, the next ascending, and so on.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString()
.CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";

            order_by = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(order_by, CreateMidSql());
            // Stored after binding so later paging and searching reuse the same order.
            SortText.Value = order_by;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Command names are 1-based, so one is taken off to get the grid index; a parse or
                // binding error shows the page-count alert instead.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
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
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    int page;
                    if (GoPage.Text.Trim() != "")
                    {
                        page = int.Parse(GoPage.Text.Trim()) - 1;

                        if (page >= 0 && page < GridView1.PageCount)
                        {
                            GridView1.PageIndex = page;
                        }
                    }
                }
                // Every path that does not throw rebinds, so the grid stays on screen after an
                // alert, still on the current page.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Rebinds with the current sort and a filter rebuilt from the query string.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        /// <summary>
        /// Reloading without a query string leaves CreateMidSql with no conditions to add.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            //清除关键字搜索
            Response.Redirect("JiaoWang_list.aspx");

        }

    }
}
