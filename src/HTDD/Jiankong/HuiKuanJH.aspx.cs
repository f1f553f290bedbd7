/*
 * Lists payment-plan rows for the customers that the logged-in supervisor monitors, with filters,
 * sorting, paging, a row count and an amount total. Each bind builds three queries from the same
 * joins and scope clause, plus the AND clauses from CreateMidSql. One fills GridView1, one counts
 * rows into CountsLabel, and one sums Jine into AllMoney. The sort clause is kept in
 * ViewState["SortText"] and reapplied through CurrentSort by the pager, the page-jump box and the
 * search button. GridView1.PageIndex carries the current page between postbacks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.HTDD.Jiankong
{
    public class HuiKuanJH : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox HtDdName;
        protected TextBox KhName;
        protected DropDownList Huikuan;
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
        protected HtmlInputHidden SortText;
        protected TextBox KhId;
        protected TextBox CpId;
        protected TextBox HtDd;

        Db List = new Db();
        BindDrowDownList list=null;

 
        /// <summary>
        /// Returns extra " and ..." clauses for the filters that are filled, or an empty string
        /// when none are, so the result can be appended straight after the fixed where clause. Each
        /// user value passes through List.GetFormatStr first.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;

            // Filtering uses the id boxes HtDd and KhId, not the name boxes HtDdName and KhName.
            if (this.HtDd.Text != "")
            {
                SqlCreate = SqlCreate + " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }

            if (this.KhId.Text != "")
            {
                SqlCreate = SqlCreate + " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }

            if (this.Huikuan.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and [A].Huikuan = '" + List.GetFormatStr(this.Huikuan.SelectedValue) + "'";
            }

            // The date filter applies only when both bounds are filled; a single bound is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // The datediff tests also keep rows that fall on either boundary day at any time
                // of day. For example, a HuikuanRq late on the end day lies past the midnight
                // upper bound of between, but datediff(dd, HuikuanRq, end)=0 still keeps it.
                SqlCreate = SqlCreate + " and ((HuikuanRq between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,HuikuanRq,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,HuikuanRq,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }      
            return SqlCreate;
        }

        #region

        /// <summary>
        /// 加载事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List); 
            // A missing session username ends the request with a timeout alert before any query
            // runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    // The hidden SortText field's initial value seeds the stored sort, so the
                    // first bind and later postbacks start from the same order clause.
                    this.ViewState["SortText"] = SortText.Value;
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }

        /// <summary>
        /// Returns the stored order clause, or an empty string when none is stored; in that case
        /// the queries run without an order by.
        /// </summary>
        private string CurrentSort()
        {
            return this.ViewState["SortText"] as string ?? string.Empty;
        }

        /// <summary>
        /// 绑定class属性
        /// </summary>
        public void BindAttribute()
        {
            // readonly stops typing in these boxes, but their values are still posted back with
            // the form.
            HtDdName.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // Each of these controls runs its client function first and posts back only if that
            // function returns true.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 绑定显示事件
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The scope clause keeps customers whose Username is a whole entry in the supervisor's
            // comma-separated RyUsername. Wrapping both sides in commas means "li" matches
            // ",wang,li," but not ",zhangli,". With no qp_crm_JianKong row for the user, the
            // subquery is NULL, and under SQL Server's default settings the concatenation is NULL,
            // so no rows are listed. Customers with IfDel other than 0 are excluded.
            string sql = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname from [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";

            string sql2 = sql + SqlCreate;
            // The sort clause goes last, after the filter clauses, because order by must follow
            // the where clause.
            string Select = "" + sql2 + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(Select);
            GridView1.DataBind();

            // The count uses the same joins, scope and filters as the grid, so CountsLabel matches
            // the rows listed across all pages.
            string sqlCount = "select count(A.id) from  [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string SqlCount = sqlCount + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SqlCount) + "";


            string strSql = "select sum(A.Jine) as AllShuliang from  [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  " + SqlCreate + " ";

            SqlDataReader reader4 = List.GetList(strSql);
            if (reader4 != null && reader4.Read())
            {
                try
                {
                    // SUM over no rows yields NULL, which reads back as an empty string and is
                    // shown as 0.00.
                    if (reader4["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // {0:N} adds group separators and the culture's decimals; for example,
                        // 12345.6 shows as 12,345.60 under an en-US style culture.
                        AllMoney.Text = string.Format("{0:N}", reader4["AllShuliang"]);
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
            if (reader4 != null)
            {
                reader4.Close();
            }





            // The pager labels and command names are set after DataBind, from the page index
            // GridView1 ended on.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            this.btnFirst.CommandName = "1";
            // CommandName holds a one-based page number, and PageIndex is zero-based, so PageIndex
            // itself is the number of the previous page. For example, PageIndex 3 (page 4) gives
            // "3", while the first page stays at "1".
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next points to page 1. Otherwise it is PageIndex + 2; for
            // example, PageIndex 0 gives "2".
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// 行绑定事件
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow | e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// grid变化事件
        /// </summary>
        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            string strSort = "";
            // The direction alternates on every sort click, whatever the column: first " desc",
            // then "" (ascending), then " desc" again.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            strSort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            // The grid is bound with the new clause, which is then saved in ViewState and in the
            // hidden SortText field for later binds.
            DataBindToGridview(strSort, CreateMidSql());
            this.ViewState["SortText"] = strSort;
            SortText.Value = strSort;
        }

        /// <summary>
        /// 页码导航
        /// </summary>
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // Turns the one-based CommandName back into a zero-based PageIndex. Any conversion
                // error is caught and reported as too many pages.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(CurrentSort(), CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        /// <summary>
        /// 页码直接转换
        /// </summary>
        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            try
            {
                // An empty box, "0", or a number above PageCount each raise an alert. A
                // non-numeric entry throws in Convert.ToInt32 and lands in the catch, which
                // rebinds and asks for a valid page.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        // This range check catches values the earlier test lets through: for
                        // example, "-1" gives pageIndex -2, and the current page is kept.
                        int pageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        if (pageIndex >= 0 && pageIndex < GridView1.PageCount)
                        {
                            GridView1.PageIndex = pageIndex;
                        }
                    }
                }
                // The grid is rebound after every branch, so the list still shows on the same page
                // when an alert appears.
                DataBindToGridview(CurrentSort(), CreateMidSql());
            }
            catch
            {
                DataBindToGridview(CurrentSort(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CurrentSort(), CreateMidSql());
        }
        #endregion

        /// <summary>
        /// Redirecting to the same page starts a fresh GET, which clears the filters, sort and
        /// page.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJH.aspx");
        }
    }
}
