/*
 * Shows expense rows from qp_crm_FeiYong as a sortable, paged grid with a total amount and a
 * record count. Rows are limited to customers whose Username appears in the RyUsername list of the
 * session user's qp_crm_JianKong row. CreateMidSql turns the Key query-string value and its
 * companion parameters into extra SQL AND conditions, plus a heading kept in ViewState["Title"].
 * DataBindToGridview appends those conditions to three queries, for the total, the rows and the
 * count. Every postback handler rebuilds the conditions from the query string and passes the
 * order-by clause kept in the SortText hidden field, so paging keeps both the filter and the sort.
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

namespace mivetia.Fenxi.Feiyong
{
    public class FeiyongList : System.Web.UI.Page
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
        /// <summary>
        /// Holds the current order-by clause across postbacks; it stays empty until a column header
        /// is clicked.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;    

        /// <summary>
        /// 只保留整数编号的列表
        /// </summary>
        private static string SafeIdList(string ids)
        {
            string result = "";
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                    {
                        result = result + (result == "" ? "" : ",") + id;
                    }
                }
            }
            return result == "" ? "0" : result;
        }

        /// <summary>
        /// 只允许简单的排序语句
        /// </summary>
        private static string SafeSort(string sort)
        {
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            return System.Text.RegularExpressions.Regex.IsMatch(sort, @"^\s*order by [\w\.\[\]]+( desc)?$") ? sort : "";
        }

        #region 查询部分
        /// <summary>
        /// 合成查询语句
        /// </summary>
        /// <returns></returns>
        /// 
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            //月度费用
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 filters only on the year and month of Shijian. It has no Zhuangtai='2'
                // condition, unlike all the other branches.
                SqlCreate = SqlCreate + " and Year(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                 this.ViewState["Title"] = "<font color=red>月度费用申报统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //费用情况(已审核通过)
            if (Request.QueryString["Key"].ToString() == "2")
            {
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and Year(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                 this.ViewState["Title"] = "<font color=red>月度已通过审核费用统计，</font><font color=blue>" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //费用某个人月度统计
            if (Request.QueryString["Key"].ToString() == "3")
            {
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and Year(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                // The realname lookup only feeds the heading. If the user row is missing, the
                // filter still applies but no heading is set.
                string strsql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>月度费用人员统计(已通过审核)，</font><font color=blue>员工：" + dr["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }

            //费用情况(某个人)
            if (Request.QueryString["Key"].ToString() == "4")
            {
                // The range runs from the first day of SYear/SMonth to the last day of
                // EYear/EMonth. The last day is the end month's first day plus one month minus one
                // day, so an end month of February in a non-leap year gives day 28. int.Parse on
                // the start values and DateTime.Parse on the end values throw on non-numeric
                // input.
                string ShijianC = "" + int.Parse(Request.QueryString["SYear"].ToString()) + "-" + int.Parse(Request.QueryString["SMonth"].ToString()) + "-01";

                DateTime ShijianD;
                ShijianD = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                string endtime;
                ShijianD = ShijianD.AddMonths(1);

                // endtime is the culture-formatted text of a midnight DateTime, so between alone
                // would drop rows later on the last day. The datediff(dd, ...)=0 tests add any row
                // on the first or last calendar day, whatever its time.
                endtime = "" + ShijianD.AddDays(-1) + "";

                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and ((A.Shijian between '" + ShijianC + "'and  '" + endtime + "') or datediff(dd,A.Shijian,'" + ShijianC + "')=0 or datediff(dd,A.Shijian,'" + endtime + "')=0) ";
                string strsql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>月度费用人员统计(已通过审核)，</font><font color=blue>员工：" + dr["realname"].ToString() + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //费用情况(所有人)
            if (Request.QueryString["Key"].ToString() == "5")
            {
                string GUserName = null;
                string GRealname = null;
                // SafeIdList reduces UserId to integer ids. Each matching user appends a quoted
                // username and a realname, each followed by a comma.
                string strsql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader dr1 = List.GetList(strsql);
                while (dr1.Read())
                {
                    GUserName = GUserName + "'" + dr1["username"] + "',";
                    GRealname = GRealname + "" + dr1["realname"] + ",";
                }
                dr1.Close();
                // Appending '0' closes the trailing comma and keeps the in list valid when no user
                // matched; two matches give 'u1','u2','0'. GRealname keeps its trailing comma in
                // the heading.
                GUserName = GUserName + "'0'";
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.username in (" + GUserName + ")  and Year(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Shijian)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>月度费用人员统计(已通过审核)，</font><font color=blue>员工：" + GRealname + "" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "6")
            {
                // Key 6 combines the date range built as in Key 4 with the user list built as in
                // Key 5.
                string ShijianC = "" + int.Parse(Request.QueryString["SYear"].ToString()) + "-" + int.Parse(Request.QueryString["SMonth"].ToString()) + "-01";

                DateTime ShijianD;
                ShijianD = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                string endtime;
                ShijianD = ShijianD.AddMonths(1);

                endtime = "" + ShijianD.AddDays(-1) + "";
                string GUserName = null;
                string GRealname = null;
                string strsql = "select username,realname  from qp_crm_Username where id in (" + SafeIdList(Request.QueryString["UserId"]) + ")";
                SqlDataReader dr1 = List.GetList(strsql);
                while (dr1.Read())
                {
                    GUserName = GUserName + "'" + dr1["username"] + "',";
                    GRealname = GRealname + "" + dr1["realname"] + ",";
                }
                dr1.Close();
                GUserName = GUserName + "'0'";


                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.username in (" + GUserName + ") and ((A.Shijian between '" + ShijianC + "'and  '" + endtime + "') or datediff(dd,A.Shijian,'" + ShijianC + "')=0 or datediff(dd,A.Shijian,'" + endtime + "')=0) ";
                this.ViewState["Title"] = "<font color=red>月度费用人员统计(已通过审核)，</font><font color=blue>员工：" + GRealname + "" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
           
            }

            //费用情况(某个类别-集合统计)
            if (Request.QueryString["Key"].ToString() == "7")
             {
                // Leibie "0" is handled apart: the heading uses a fixed label instead of a
                // TypeCode lookup in qp_crm_DataFile.
                if (Request.QueryString["Leibie"].ToString() == "0")
                {
                    SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and A.Leibie = '0'";
                    this.ViewState["Title"] = "<font color=red>费用类别分布，</font><font color=blue>类型：未分类，</font>";
                }
                else
                {
                    SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and A.Leibie = '" + List.GetFormatStr(Request.QueryString["Leibie"].ToString()) + "'";
                    this.ViewState["Title"] = "<font color=red>费用类别分布，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leibie"].ToString()) + "，</font>";
                }

            }
            //费用情况(某个类别)
            if (Request.QueryString["Key"].ToString() == "8")
            {
                // Key 8 applies the same filter as the non-zero Key 7 branch and differs only in
                // its heading.
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and A.Leibie = '" + List.GetFormatStr(Request.QueryString["Leibie"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>费用类别统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leibie"].ToString()) + "，</font>";

            }
            //费用某个人费用统计
            if (Request.QueryString["Key"].ToString() == "9")
            {
                // Key 9 limits the rows to one user and one Leibie; the heading is set only when
                // the user row is found.
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' and A.Leibie = '" + List.GetFormatStr(Request.QueryString["Leibie"].ToString()) + "'";
                string strsql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>人员/费用类型统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "，类别：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leibie"].ToString()) + "，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //费用某个人费用所有类型统计
            if (Request.QueryString["Key"].ToString() == "10")
            {
                // Key 10 limits the rows to one user across every Leibie.
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.username = '" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "'";
                string strsql = "select realname from qp_crm_Username where username='" + List.GetFormatStr(Request.QueryString["username"].ToString()) + "' ";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    this.ViewState["Title"] = "<font color=red>人员/费用类型统计，</font><font color=blue>员工：" + dr["realname"].ToString() + "，所有类别，</font>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            //费用情况(所有人费用某个类别统计)
            if (Request.QueryString["Key"].ToString() == "11")
            {
                // Key 11 covers every visible user for one Leibie.
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and A.Leibie = '" + List.GetFormatStr(Request.QueryString["Leibie"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>人员/费用类型统计，</font><font color=blue>所有员工，类别：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leibie"].ToString()) + "，</font>";
            }
            //所有人费用所有类型统计
            if (Request.QueryString["Key"].ToString() == "12")
            {
                // Key 12 adds only the Zhuangtai='2' condition.
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2'";
                this.ViewState["Title"] = "<font color=red>人员/费用类型统计，</font><font color=blue>所有员工，所有类别，</font>";
            }
            //客户费用统计with top20
            if (Request.QueryString["Key"].ToString() == "13")
            {
                // Key 13 filters on the customer's id taken from khid, and its heading names that
                // customer.
                SqlCreate = SqlCreate + " and  A.Zhuangtai='2' and C.id = '" + List.GetFormatStr(Request.QueryString["khid"].ToString()) + "'";
                this.ViewState["Title"] = "<font color=red>客户费用(通过审核)top20，</font><font color=blue>客户：" + List.TypeCode("qp_crm_Customer", Request.QueryString["khid"].ToString()) + "，</font>";
            }
            return SqlCreate;
        }
        #endregion


        /// <summary>
        /// 页面初始事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session login, the script redirects the top window and Response.End stops
            // the request before any binding or event handler.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The first request binds page 1 with the still-empty SortText value; on
                // postbacks, binding is left to the event handlers.
                if (!this.Page.IsPostBack)
                {

                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());//绑定
                }
            }
        }

        /// <summary>
        /// 费用浏览页面有关的javascript定义
        /// </summary>
        public void BindAttribute()
        {

            // The paging links call showwait() and the go-to-page button calls chkyema() on the
            // client; a false return cancels the click.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }
        /// <summary>
        /// 绑定GridView
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {

            // Joins each expense row to its category in qp_crm_DataFile and its customer in
            // qp_crm_Customer. It keeps customers with IfDel 0 whose Username occurs in the comma
            // list RyUsername of the qp_crm_JianKong row for the session user. Wrapping both sides
            // in commas matches whole names only: ',ab,' is found in ',xy,ab,' but not in ',xab,'.
            // The total and count queries repeat this base condition, so a change must be made in
            // all three.
            string dbSql = "select A.*,B.Name as LeibieName,C.ZhuJiJc as KhName,C.Username,C.Realname  from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id " +
                        " inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"')+',') > 0";
            dbSql = dbSql + SqlCreate;

            string SqlTongJi;
            // The total sums A.jine over the same filtered rows. AllMoney shows it with the N
            // format, and falls back to 0.00 when no row is read or the formatting throws.
            SqlTongJi = "select sum(A.jine) as AllShuliang from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id " +
                        " inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";
            SqlDataReader dr = List.GetList(SqlTongJi);
            if (dr != null && dr.Read())
            {
                try
                {
                    AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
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
            if (dr != null)
            {
                dr.Close();
            }



            // The sort text passes through SafeSort, so at most one column with an optional desc
            // is appended after the filter.
            dbSql = "" + dbSql + " " + SafeSort(Sqlsort) + "";
            // GridView1 pages the bound result itself, so PageCount and PageIndex read below come
            // from the grid after DataBind.
            GridView1.DataSource = List.GetGrid_Pages_not(dbSql);
            GridView1.DataBind();

            #region 分页部分
            //显示统计内容
            string strSql;
            strSql = "select count(A.id) from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id " +
                        " inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            // The record count comes from a separate count(A.id) query with the same filter, not
            // from the grid.
            CountsLabel.Text = "" + List.GetCount(strSql + SqlCreate) + ""; //实际产生的记录数
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);//统计总的页数
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);//统计当前页

            //定义控制指针
            btnFirst.CommandName = "1";
            // CommandName values are 1-based page numbers that PagerButtonClick reads back. On the
            // fourth page (PageIndex 3), Prev gets "3" and Next gets "5". On the first page Prev
            // stays "1", and with a single page Next is "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : Convert.ToString(GridView1.PageIndex);
            btnNext.CommandName = GridView1.PageCount == 1 ? Convert.ToString(GridView1.PageCount) : Convert.ToString(GridView1.PageIndex + 2);
            btnLast.CommandName = GridView1.PageCount.ToString();
            #endregion
        }



        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Only data rows and the header row get the hover-colour handlers; footer and pager
            // rows are left alone.
            switch (e.Row.RowType)
            {
                case DataControlRowType.DataRow:
                case DataControlRowType.Header:
                    e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                    e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                    
                    break;
            }

        }
        

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {

            string SortString = "";

            // One direction value in ViewState alternates on every header click, starting with "
            // desc", whatever column was clicked. A click on a different column therefore also
            // flips the direction.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";

            SortString = " order by " + e.SortExpression + this.ViewState["SortDirection"] + "";
            DataBindToGridview(SortString, CreateMidSql());
            // The clause is stored after binding, so later paging and go-to-page postbacks pass it
            // back into DataBindToGridview.
            SortText.Value = SortString;
        }
        #region 按页数检索数据库实现分页的运算
        /// <summary>
        /// 按按钮数检索数据库实现分页的运算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number set in DataBindToGridview, so
                // subtracting one gives the grid index. Any parse or binding exception shows an
                // alert instead.
                this.GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /// <summary>
        /// 按指定页数检索数据库实现分页的运算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int goPageValue;
                // Empty input, "0" or a number above PageCount only raises an alert and keeps the
                // current page. Non-numeric text makes Convert.ToInt32 throw into the catch, which
                // still rebinds before its alert. With PageCount 5, "3" sets PageIndex 2.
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
                        goPageValue = int.Parse(this.GoPage.Text.Trim()) - 1;
                        // A negative entry such as "-1" passes the checks above but fails this
                        // range test, so the page index does not change.
                        if (goPageValue >= 0 && goPageValue < GridView1.PageCount)
                        {
                            GridView1.PageIndex = goPageValue;
                        }
                    }

                }

                // Every path that does not throw rebinds here with the saved sort and the filter
                // rebuilt from the query string.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
    }
}
