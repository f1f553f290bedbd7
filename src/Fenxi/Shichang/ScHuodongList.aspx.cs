/*
 * Lists rows of qp_crm_ScHuodong joined to their qp_crm_DataFile type in a GridView, with a
 * Feiyong total and a record count, filtered by a mode chosen through the query string.
 * CreateMidSql turns the Key, type and year/month parameters into an " and ..." SQL fragment and
 * stores a matching heading in ViewState["Title"]. DataBindToGridview appends that fragment to
 * three queries (rows, sum, count) and refreshes the pager labels and button targets. The sorting
 * and paging handlers rebuild the fragment from the query string on every postback and keep the
 * ORDER BY text in the hidden SortText field, so the filter and the sort carry over between
 * requests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Shichang
{
    public partial class ScHuodongList : System.Web.UI.Page
    {
        /// <summary>
        /// Shared query helper, used for every query on the page and also passed to the
        /// BindDrowDownList created in Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        #region "Create单引号处理和SQLString"
        /// <summary>
        /// Returns a fragment that begins with " and " so it can follow "where 1=1". Key values 1
        /// to 5 each pick one filter, and any other value yields an empty fragment with no title
        /// set. A missing Key makes ToString throw, and a non-numeric year or month makes int.Parse
        /// throw.
        /// </summary>
        public string CreateMidSql()
        {
            string MidSql = string.Empty;

            if (Request.QueryString["Key"].ToString() == "1")
            {
                MidSql += " and A.LeiXing = '" + List.GetFormatStr(Request.QueryString["LeiXing"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>市场活动类型分布，</font><font color=blue>类型：" + HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", Request.QueryString["LeiXing"].ToString())) + "，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "2")
            {
                // Year and month are parsed as ints first, so only digits reach the SQL text.
                int year = int.Parse(Request.QueryString["Year"].ToString());
                int month = int.Parse(Request.QueryString["Month"].ToString());
                MidSql += " and A.LeiXing = '" + List.GetFormatStr(Request.QueryString["LeiXing"].ToString()) + "' and Year(Shijian)='" + year + "' and  Month(Shijian)='" + month + "'";
                ViewState["Title"] = "<font color=red>市场活动类型/月度分析，</font><font color=blue>活动类型：" + HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", Request.QueryString["LeiXing"].ToString())) + "" + year + "年" + month + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "3")
            {
                int sYear = int.Parse(Request.QueryString["SYear"].ToString());
                int sMonth = int.Parse(Request.QueryString["SMonth"].ToString());
                int eYear = int.Parse(Request.QueryString["EYear"].ToString());
                int eMonth = int.Parse(Request.QueryString["EMonth"].ToString());
                // The start month is not zero-padded, so SMonth=3 gives "...-3-01".
                string S_myDate = "" + sYear + "-" + sMonth + "-01";
                string E_myDate = "";
                // Going to the first of the next month and subtracting one day gives the last day
                // of the end month. For example, EMonth=4 gives the 30th. Concatenating it with ""
                // formats the DateTime in the server's current culture, including a midnight time
                // part.
                DateTime now = DateTime.Parse("" + eYear + "-" + eMonth + "-01");
                now = now.AddMonths(1);
                E_myDate += now.AddDays(-1) + "";
                // BETWEEN ends at midnight of the last day, so a row on that day at 15:00 would
                // fall outside it. The datediff(dd,...)=0 terms add back any row on the start day
                // or the end day, whatever its time.
                MidSql += " and A.LeiXing = '" + List.GetFormatStr(Request.QueryString["LeiXing"].ToString()) + "' and ((Shijian between '" + S_myDate + "'and  '" + E_myDate + "') or datediff(dd,Shijian,'" + S_myDate + "')=0 or datediff(dd,Shijian,'" + E_myDate + "')=0) ";
                ViewState["Title"] = "<font color=red>市场活动类型/月度分析，</font><font color=blue>活动类型：" + HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", Request.QueryString["LeiXing"].ToString())) + "" + sYear + "年" + sMonth + "月&nbsp;至&nbsp;" + eYear + "年" + eMonth + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "4")
            {
                int year = int.Parse(Request.QueryString["Year"].ToString());
                int month = int.Parse(Request.QueryString["Month"].ToString());
                // Same month filter as Key 2, but without restricting the type.
                MidSql += " and Year(Shijian)='" + year + "' and  Month(Shijian)='" + month + "'";
                ViewState["Title"] = "<font color=red>市场活动类型/月度分析，</font><font color=blue>全部类型" + year + "年" + month + "月，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "5")
            {
                int sYear = int.Parse(Request.QueryString["SYear"].ToString());
                int sMonth = int.Parse(Request.QueryString["SMonth"].ToString());
                int eYear = int.Parse(Request.QueryString["EYear"].ToString());
                int eMonth = int.Parse(Request.QueryString["EMonth"].ToString());
                string S_myDate = "" + sYear + "-" + sMonth + "-01";
                string E_myDate = "";
                DateTime now = DateTime.Parse("" + eYear + "-" + eMonth + "-01");
                now = now.AddMonths(1);
                E_myDate += now.AddDays(-1) + "";
                // Same range logic as Key 3, but across all types.
                MidSql += " and ((Shijian between '" + S_myDate + "'and  '" + E_myDate + "') or datediff(dd,Shijian,'" + S_myDate + "')=0 or datediff(dd,Shijian,'" + E_myDate + "')=0) ";
                ViewState["Title"] = "<font color=red>市场活动类型/月度分析，</font><font color=blue>全部类型" + sYear + "年" + sMonth + "月&nbsp;至&nbsp;" + eYear + "年" + eMonth + "月，</font>";
            }

            return MidSql;
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // The session is checked before anything is bound. Response.End stops the page after
            // the alert script is written.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.IsPostBack)
            {
                // Events are wired and data bound only on the first request. Postbacks rebind from
                // the sort and paging handlers instead.
                BindAttribute();    //事件绑定
                DataBindToGridview(SortText.Value, CreateMidSql());//将数据绑定到gridview,并填充总金额统计框
            }
        }
        #region "绑定"
        //**绑定掩饰按钮事件属性**
        public void BindAttribute()
        {
            // A "return f()" onclick lets the client function's result decide whether the postback
            // goes ahead.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";   //首页
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";   //上页
            btnNext.Attributes["onclick"] = "javascript:return showwait();";   //下页
            btnLast.Attributes["onclick"] = "javascript:return showwait();";   //末页
            Button1.Attributes["onclick"] = "javascript:return chkyema();";    //跳转
        }
        //将数据绑定到gridview
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Accepts only an empty value or "order by <column>" with an optional " desc". Column
            // names may use word characters, dots and square brackets. For example, " order by
            // A.Shijian desc" passes, while anything with spaces, commas or semicolons in the name
            // is replaced by an empty sort.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^(\s*order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            #region "SqlCreate"
            // "where 1=1" lets the filter fragment be appended without checking whether it is
            // empty.
            string sql0 = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.LeiXing,A.Didian,A.Feiyong,A.Shijian,D.Name as ZyLeibieName from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1";//SqlCreate包含出来分页条件外的其他条件
            string sql1 = sql0 + SqlCreate;//包含查询条件的sql
            // The sum uses the same joins and filter as the list, so the total covers every
            // matching row, not just the current page.
            string sqlzs = "select sum(A.Feiyong) as AllShuliang from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1" + SqlCreate + " ";
            #endregion

            #region "计算总金额"
            SqlDataReader dr = List.GetList(sqlzs);
            if (dr != null && dr.Read())
            {
                try
                {
                    // If formatting throws, the catch below shows "0.00". The reader is closed
                    // only when GetList returned one.
                    AllMoney.Text = String.Format("{0:N}", dr["AllShuliang"]);                 //显示总费用到上面的文本框中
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
            #endregion

            #region "绑定到gridview并获取列表记录总数"
            string SQL = "" + sql1 + " " + Sqlsort + "";
            // Paging is left to the GridView. Handlers set PageIndex before calling this method,
            // so DataBind shows that page of the full result.
            GridView1.DataSource = List.GetGrid_Pages_not(SQL);
            GridView1.DataBind();//填充

            //获取数据库记录总数，为了一个查询条件下显示用       
            string sqlrecords = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1";//获取数据记录总数
            string sqlt = sqlrecords + SqlCreate;

            CountsLabel.Text = "" + List.GetCount(sqlt) + "";//显示数据库记录总数

            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);//总页数 
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);//当前页

            btnFirst.CommandName = "1";//第一页
            // CommandName holds a 1-based target page. For example, PageIndex 2 (page 3) gives
            // Prev "2" and Next "4", and on the first page Prev stays "1".
            btnPrev.CommandName = ((GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString());//上一页
            btnNext.CommandName = (GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString());//下一页
            btnLast.CommandName = GridView1.PageCount.ToString();//最后一页
            #endregion
        }
        #endregion

        #region "gridview的useronmouse事件,改变gird背景颜色"
        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover handlers, so pager and footer rows keep
            // their colour.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                //--鼠标经过时，行背景色变
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                //--鼠标移出时，行背景色恢复
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }

        }
        #endregion

        #region "排序函数"
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // The direction flips on every sort click, whichever column is clicked. The first
            // click sorts descending and the next one ascending.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";

            // The sort expression comes from the column and must still pass the pattern in
            // DataBindToGridview, otherwise the grid is shown unsorted.
            Sqlsort = " order by " + e.SortExpression + ViewState["SortDirection"];//创建SQLsort命令区域变量

            DataBindToGridview(Sqlsort, CreateMidSql());//将排序后的表格绑定到gridview上，并刷新
            // The ORDER BY text is saved in the hidden field so that later paging postbacks reuse
            // it through SortText.Value.
            SortText.Value = Sqlsort;//排序条件赋给一个隐藏的控件让回发到服务端
        }

        #endregion

        #region "4.上页下页以及末页首页跳转事件"
        protected void PagerButtonClick(object sender, System.EventArgs e)     //通过按钮进行跳转
        {
            try
            {
                // Converts the button's 1-based CommandName to the 0-based PageIndex. Any
                // exception, including one thrown while binding, ends in the alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;//GridView索引-1,从0开始
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");//显示错误
            }
        }

        /// <summary>
        /// A page number of "0" or one above PageCount is rejected, and non-numeric text throws and
        /// lands in the catch. The grid is rebound in every case. Negative input such as "-2"
        /// passes both checks, but it becomes -3, fails the range test, and the current page stays
        /// unchanged.
        /// </summary>
        protected void Button1_Click1(object sender, System.EventArgs e)        //跳转到输入的页码中
        {
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");//显示错误
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");//显示错误
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int GoToPage = System.Int32.Parse(GoPage.Text.Trim());

                        GoToPage = GoToPage - 1;

                        if (GoToPage >= 0 && GoToPage < GridView1.PageCount)
                        {
                            GridView1.PageIndex = GoToPage;
                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinds before the alert so the list is still rendered after invalid input.
                DataBindToGridview(SortText.Value, CreateMidSql());//如果出错重新显示数据列表
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");//显示错误
            }
        }
        #endregion
    }
}
