/*
 * Lists sales opportunities from qp_crm_JiHui, joined to their stage entry in qp_crm_DataFile and
 * to their customer. The list is limited to undeleted customers whose owner is named in the
 * session user's qp_crm_JianKong list. The Key query parameter selects the extra filter that
 * CreateMidSql appends, and CreateMidSql also sets ViewState["Title"]. DataBindToGridview runs
 * both the list query and a matching count, then refreshes the pager labels and button targets.
 * Sorting, the pager links and the go-to-page box all rebind through DataBindToGridview. Each
 * passes the sort kept in the SortText hidden field and a freshly built filter.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace mivetia.Fenxi.Gengzong
{
    public class Jihui_list : System.Web.UI.Page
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
        /// Every query goes through this helper. The second field wraps it for binding and is
        /// created again on each Page_Load.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Returns conditions that each begin with " and ", because they are appended after the
        /// base WHERE clause. Each Key branch compares against a different literal, so at most one
        /// branch runs. An unrecognised Key returns an empty string and leaves Title unset. The
        /// query string is read again on every call, so each rebind rebuilds the same filter.
        /// </summary>
        public string CreateMidSql()
        {
            string mysql = string.Empty;
            //写月份统计的sql;
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 filters on the year and month of Shijian. The same values are echoed in
                // the title.
                mysql += "  and Year(Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>销售机会月份统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //写负责人分组统计的sql;
            if (Request.QueryString["Key"].ToString() == "2")
            {
                // Key 2 limits the list to one customer owner. The owner's realname is looked up
                // only to word the title.
                mysql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sql1);
                // The title is set only when the username matches a row. The null checks let a
                // missing reader pass without a title or a Close call.
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>销售机会负责人分布，</font><font color=blue>员工：" + dr["realname"].ToString() + "，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //负责人--状态;
            if (Request.QueryString["Key"].ToString() == "3")
            {
                // Key 3 combines owner and status. Key 4 below keeps the owner filter but drops
                // the status.
                mysql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                string sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sql1);
                if (dr != null && dr.Read())
                {
                    // The second argument of AllDataFile chooses the code list that the id is
                    // resolved in. Status uses "3" here and under keys 5 and 13.
                    ViewState["Title"] = "<font color=red>负责人/机会状态统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "，状态：" + List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "3") + "</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //负责人--所有状态;
            if (Request.QueryString["Key"].ToString() == "4")
            {
                mysql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sql1);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>负责人/机会状态统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "，所有状态，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //状态--所有负责人
            if (Request.QueryString["Key"].ToString() == "5")
            {
                mysql += " and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>负责人/机会状态统计，</font><font color=blue>所有员工，状态：" + List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "3") + "，</font>";
            }
            //所有负责人---所有状态
            if (Request.QueryString["Key"].ToString() == "6")
            {
                // Keys 6 and 10 add no condition. The rows are the same as the base query, and
                // only the title differs.
                ViewState["Title"] = "<font color=red>负责人/机会状态统计，</font><font color=blue>所有员工，所有状态，</font>";
            }
            //负责人--阶段;
            if (Request.QueryString["Key"].ToString() == "7")
            {

                // Key 7 pairs an owner with a stage. Keys 8 and 9 keep only one of those two
                // conditions.
                mysql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and A.Jieduan = '" + List.GetFormatStr(Request.QueryString["Jieduan"].ToString()) + "'";
                string sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sql1);
                if (dr != null && dr.Read())
                {
                    // TypeCode resolves the stage id against qp_crm_DataFile for display only. It
                    // plays no part in the filter.
                    ViewState["Title"] = "<font color=red>负责人/机会阶段统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "，阶段：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Jieduan"].ToString()) + "</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //负责人--所有阶段
            if (Request.QueryString["Key"].ToString() == "8")
            {
                mysql += " and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string sql1 = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(sql1);
                if (dr != null && dr.Read())
                {
                    ViewState["Title"] = "<font color=red>负责人/机会阶段统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "，所有阶段，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //阶段 所有负责人
            if (Request.QueryString["Key"].ToString() == "9")
            {
                mysql += " and A.Jieduan = '" + List.GetFormatStr(Request.QueryString["Jieduan"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>负责人/机会阶段统计，</font><font color=blue>所有员工，阶段：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Jieduan"].ToString()) + "，</font>";
            }
            //所有负责人---所有阶段
            if (Request.QueryString["Key"].ToString() == "10")
            {
                ViewState["Title"] = "<font color=red>负责人/机会阶段统计，</font><font color=blue>所有员工，所有阶段，</font>";
            }
            //按照来源统计
            if (Request.QueryString["Key"].ToString() == "11")
            {
                // Both arms add the same Laiyuan condition. Only the title differs, because source
                // "0" has no entry to look up.
                if (Request.QueryString["Laiyuan"].ToString() == "0")
                {
                    mysql += " and A.Laiyuan = '" + List.GetFormatStr(Request.QueryString["Laiyuan"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>机会来源分布，</font><font color=blue>来源：未分类，</font>";
                }
                else
                {
                    mysql += " and A.Laiyuan = '" + List.GetFormatStr(Request.QueryString["Laiyuan"].ToString()) + "'";
                    ViewState["Title"] = "<font color=red>机会来源分布，</font><font color=blue>来源：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Laiyuan"].ToString()) + "，</font>";
                }
            }
            //按可能性
            if (Request.QueryString["Key"].ToString() == "12")
            {
                // Possibility values are resolved with list "4", unlike the status and stage keys,
                // which use "3".
                mysql += " and A.Keneng = '" + List.GetFormatStr(Request.QueryString["Keneng"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>机会可能性分布，</font><font color=blue>可能性：" + List.AllDataFile(Request.QueryString["Keneng"].ToString(), "4") + "，</font>";
            }
            //按状态
            if (Request.QueryString["Key"].ToString() == "13")
            {
                mysql += " and A.Zhuangtai = '" + List.GetFormatStr(Request.QueryString["Zhuangtai"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>机会状态分布，</font><font color=blue>状态：" + List.AllDataFile(Request.QueryString["Zhuangtai"].ToString(), "3") + "，</font>";
            }
            //按阶段统计
            if (Request.QueryString["Key"].ToString() == "14")
            {
                mysql += " and A.Jieduan = '" + List.GetFormatStr(Request.QueryString["Jieduan"].ToString()) + "'";
                // This stage title uses AllDataFile, while keys 7 and 9 name the same Jieduan
                // value through TypeCode.
                ViewState["Title"] = "<font color=red>机会阶段分布，</font><font color=blue>阶段：" + List.AllDataFile(Request.QueryString["Jieduan"].ToString(), "3") + "，</font>";
            }
            //写预计签单月份统计的sql;
            if (Request.QueryString["Key"].ToString() == "15")
            {
                // Key 15 works like Key 1 but uses QdRiqi instead of Shijian.
                mysql += "  and Year(QdRiqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(QdRiqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>预计签单月份统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            return mysql;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    //判断是否是第一次加载;
                    BindAttribute();
                    // Binding on the first request uses whatever SortText already holds, together
                    // with the filter for the current Key.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }

        /// <summary>
        /// 给控件的Attiribute属性赋值；
        /// </summary>
        public void BindAttribute()
        {
            // The pager links run showwait() first. Its return value decides whether the postback
            // goes ahead.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // chkyema() can cancel the go-to-page postback before it reaches Button1_Click1.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// Keeps a sort string only when it is exactly " order by " plus one name made of word
        /// characters, dots or brackets, optionally followed by " desc". " order by A.QdRiqi desc"
        /// passes. " order by Zhuti, id" returns "", so that list comes back unsorted.
        /// </summary>
        private string SafeSort(string sort)
        {
            if (string.IsNullOrEmpty(sort)) return "";
            return Regex.IsMatch(sort, @"^ order by [\w\.\[\]]+( desc)?$") ? sort : "";
        }

        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The base query ends in a WHERE clause, so the filter from CreateMidSql can be
            // appended directly. JdTl is the number of days from JdShijian to today.
            string mysql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.KhId,A.QdRiqi,A.Keneng,A.Jieduan,A.Zhuangtai,C.Username,C.Realname,A.Jieduan,datediff(dd,JdShijian,getdate()) as JdTl,B.Name as JieduanName,C.ZhuJiJc as KhName from [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string allsql = mysql + SqlCreate;
            // The sort goes last because ORDER BY must follow every WHERE condition.
            string mysqlDs = "" + allsql + " " + SafeSort(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(mysqlDs);
            GridView1.DataBind();

            // The count uses the same joins and visibility filter plus the same fragment, so
            // CountsLabel matches the rows in the grid.
            string SqlCount1 = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string allsql1 = SqlCount1 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(allsql1) + "";


            // The page figures are read after DataBind, so they reflect the data just bound.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // The command names hold 1-based page numbers. With 5 pages and PageIndex 2 (page 3
            // shown), Prev is "2", Next is "4" and Last is "5". On the first page, Prev stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get hover colouring. Footer, pager and other row types are
            // skipped.
            if (e.Row.RowType != DataControlRowType.Header && e.Row.RowType != DataControlRowType.DataRow) return;
            e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
            e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
        }

        /// <summary>
        /// DataGrid的升序 降序方法
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortstring = "";
            // The direction flips on every sort click, whatever column was clicked. The first
            // click sorts descending, the next ascending, and so on.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                //ViewState["SortDirection"].ToString().CompareTo("")   比较两个字符串是否相等
                //为0时候是相等。
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";
            // Clicking Zhuti first gives " order by Zhuti desc", which must still pass SafeSort
            // before it reaches SQL.
            sortstring = " order by " + e.SortExpression + ViewState["SortDirection"];

            DataBindToGridview(sortstring, CreateMidSql());

            // Saving the sort after binding keeps later paging and go-to-page rebinds in the same
            // order.
            SortText.Value = sortstring;
        }

        /// <summary>
        /// 分页按钮事件，绑定数据
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The command name carries a 1-based page, hence the -1. A failed conversion or a
                // negative index goes to the catch and shows an alert.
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
                // The checks run in order: an empty box, then "0" or a page beyond PageCount.
                // Non-numeric text makes Convert.ToInt32 throw into the catch.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else if (GoPage.Text.Trim() != "")
                {
                    // With 4 pages, entering "3" gives index 2. A negative entry such as "-1"
                    // passes the checks above but fails this range test, so the current page
                    // stays.
                    int i = int.Parse(GoPage.Text.Trim()) - 1;
                    if (i >= 0 && (i < GridView1.PageCount))
                    {
                        GridView1.PageIndex = i;
                    }
                }
                // The grid is rebound after every branch, including those that only alert, so the
                // page always shows current rows.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Even after a parse failure, the current page is rebound before the alert is
                // written.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
    }
}
