/*
 * Shows order-detail rows joined with their product, contract and customer, limited to customers
 * the signed-in user monitors, in a paged and sortable grid. Filters from the search inputs become
 * an SQL fragment in CreateMidSql. The saved sort clause is checked by GetSortText. Every handler
 * passes both to DataBindToGridview, which runs the row and count queries and then sets the pager
 * labels and button commands. The sort direction lives in ViewState and the last sort clause in
 * SortText, so paging and searching keep the current order across postbacks.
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
using ixvetro.Public;

namespace mivetia.HTDD.Jiankong
{
    public partial class HeTongMX : System.Web.UI.Page
    {
        #region 公用
        /// <summary>
        /// Runs every query on this page; the BindDrowDownList wrapper below is built around it in
        /// Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Each filled input adds one " and …" condition, so no filled input gives an empty string
        /// and the base query's where clause stands alone.
        /// </summary>
        public string CreateMidSql()
        {
            string PeopleCondition = string.Empty;
            if (HtDd.Text != "")
            {
                PeopleCondition += " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }
            if (KhId.Text != "")
            {
                PeopleCondition += " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            if (CpId.Text != "")
            {
                PeopleCondition += " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            if (JfJL.SelectedValue != "")
            {
                PeopleCondition += " and [A].JfJL = '" + List.GetFormatStr(JfJL.SelectedValue) + "'";
            }
            // The date filter needs both dates; with only one of them filled it is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // The datediff(dd, …)=0 terms also match rows on either boundary day at any time
                // of day, which a between on date-only strings would drop after midnight of the
                // end day.
                PeopleCondition = PeopleCondition + " and ((ShijianJh between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,ShijianJh,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,ShijianJh,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }

            return PeopleCondition;

        }

        /// <summary>
        /// Only a clause shaped like " order by Col" or " order by [A].Col desc" is passed through;
        /// anything else yields "" and the grid stays unsorted.
        /// </summary>
        public string GetSortText()
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(SortText.Value, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                return SortText.Value;
            }
            return "";
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session the script sends the parent window back to the start page, and
            // Response.End stops the rest of the request.
            if (Session["username"] == null)//form other form forbid dirct access by url string
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)//第一次
            {
                BindAttribute();
                // On first load SortText is normally empty, so the grid binds unsorted with no
                // filters.
                DataBindToGridview(GetSortText(), CreateMidSql());
            }
        }

        #region 行添加鼠标事件
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // A handler of the form "return f()" cancels the postback when the client function
            // returns false.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion

        #region 绑定GridView
        /// <summary>
        /// 获取数据库信息，并绑定在GridView上
        /// </summary>
        /// <param name="Sqlsort">排序内容</param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {

            // CHARINDEX wraps both the customer's Username and the comma-separated RyUsername list
            // in commas, so only whole names match: "li" is found in ",wang,li," but not inside
            // ",lily,".
            string strGrid = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname  from [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";

            string sqlcreate = strGrid + SqlCreate;
            string strSql = "";
            strSql = "" + sqlcreate + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql);
            GridView1.DataBind();
            // Uses the same joins and filter as the row query, but adds no sort, because it only
            // returns the total for CountsLabel.
            string strSqlTjs = "select count(A.id) from  [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";

            string sqlsTjs = strSqlTjs + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(sqlsTjs) + "";
            //显示总页数
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            //显示当前页数
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            //首页按钮命令为1
            btnFirst.CommandName = "1";
            //前一页按钮命令 0返回1
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            //下一页按钮命令 总页数为1时返回1，否则返回下一页
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            //最后以页按钮命令 无条件返回总页数
            btnLast.CommandName = GridView1.PageCount.ToString();
        }


        #endregion

        #region GridView控件事件
        //鼠标经过时改变背景色
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Footer and pager rows get no hover handlers.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string strSort = "";
            // The direction flips on every sort click whatever the column: the first click is
            // descending, the next ascending, and so on.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)//如果方向为空 则采用降序 否则采用升序
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            strSort = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(strSort, CreateMidSql());
            // The clause is stored only after binding, so later paging and searches reuse it
            // through GetSortText.
            SortText.Value = strSort;
        }
        #endregion

        #region 页码设置
        /// <summary>
        /// 页码设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A command name that does not convert, or a bind that throws, ends in the alert
                // instead of an error page.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(GetSortText(), CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion

        #region GoPage点击事件
        /// <summary>
        /// Go按钮的Click事件
        /// 跳转指定页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // An empty box still falls through to the rebind at the end of the try, on the
                // current page.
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
                    int pageNumber;
                    if (GoPage.Text.Trim() != "")
                    {
                        //TextBox有效性检验
                        pageNumber = int.Parse(GoPage.Text.Trim()) - 1;
                        if (pageNumber >= 0 && pageNumber < GridView1.PageCount)
                        {
                            GridView1.PageIndex = pageNumber;
                        }
                    }
                }
                DataBindToGridview(GetSortText(), CreateMidSql());
            }
            catch
            {
                // The catch rebinds before alerting so the grid is still filled after bad input.
                DataBindToGridview(GetSortText(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion

        #region 查询按钮
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(GetSortText(), CreateMidSql());
        }
        #endregion

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading by GET drops ViewState, the filters and the stored sort, so the page
            // starts fresh.
            Response.Redirect("HeTongMX.aspx");
        }
    }
}
