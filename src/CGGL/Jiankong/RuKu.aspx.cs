/*
 * Lists qp_crm_RuKu rows whose purchase belongs to a user that the logged-in user's
 * qp_crm_JianKong row names, with filters, sorting and paging. CreateMidSql turns the filter boxes
 * into extra AND conditions. DataBindToGridview appends those to both a row query and a matching
 * count query, then refreshes the page labels and pager targets. The sort clause lives in the
 * hidden SortText field, so search, paging and page-jump all rebind with the same filters and
 * order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using ixvetro.Public;
namespace mivetia.CGGL.Jiankong
{
    public partial class RuKu : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Assigned in Page_Load on every request, since each request builds a new page instance.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        //生拼SQL语语句
        public string CreateMidSql()
        {
            // Each filled box adds one " and ..." fragment, and all empty gives "". For example,
            // CgId 5 and Biaoti "steel" yield " and A.CgId = '5' and A.Biaoti like '%steel%'".
            string MidSql = string.Empty;
            if (CgId.Text != "")
            {
                MidSql = MidSql + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                MidSql = MidSql + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }

            if (Biaoti.Text != "")
            {
                MidSql = MidSql + " and A.Biaoti like '%" + List.GetFormatStr(Biaoti.Text) + "%'";
            }
            if (CkId.SelectedValue != "")
            {
                MidSql = MidSql + " and A.CkId = '" + CkId.SelectedValue + "'";
            }
            // Applies only when both bounds are set. The datediff checks also keep rows on the
            // same calendar day as either bound, which between alone misses when A.Riqi has a time
            // after the end bound's midnight.
            if (Starttime.Text != "" && Endtime.Text != "")
            {

                MidSql = MidSql + " and ((A.Riqi between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,A.Riqi,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,A.Riqi,'" + List.GetFormatStr(Endtime.Text) + "')=0)";

            }
            return MidSql;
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
                // On the first GET SortText is empty, so the grid loads unsorted and unfiltered.
                if (!this.Page.IsPostBack)
                {
                    //绑定仓库
                    string Tsql1 = "select * from qp_crm_KuFang ";
                    list.Bind_DropDownList_kong(this.CkId, Tsql1, "id", "Name");


                    BindAttribute();//绑定客户端事件
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }
        //绑定客户端事件
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        //数据绑定到gridview
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The inner joins require matching KuFang, CaiGou and GongyinShang rows, and the
            // GongyinShang row must have IfDel 0. CHARINDEX wraps D.Username and RyUsername in
            // commas so only whole names match: "ab,cd" becomes ",ab,cd,", which contains ",cd,"
            // but not ",c,". With no JianKong row for the user, the subquery and the concatenation
            // are NULL and no rows return.
            string Tsql = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,B.Name as CkName,D.Username,D.Realname from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            string ZSql = Tsql + SqlCreate;
            // The order clause follows the filters, and GetSortClause drops any SortText value
            // that is not a plain order by.
            string SqlStr = "" + ZSql + " " + GetSortClause(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(SqlStr);
            GridView1.DataBind();
            //统计
            string CountSql = "select count(A.id) from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            // The count repeats Tsql's joins and filter with the same fragment, so CountsLabel
            // matches the rows the grid pages through.
            string SqlString = CountSql + SqlCreate;
            this.CountsLabel.Text = "" + List.GetCount(SqlString) + "";
            // PageCount and PageIndex are read after DataBind, so they reflect the data just
            // bound. PageIndex is zero-based and is shown plus one.
            this.AllPageLabel.Text = Convert.ToString(this.GridView1.PageCount);//总页数
            this.CurrentlyPageLabel.Text = Convert.ToString(this.GridView1.PageIndex + 1);//当前页数
            //首页
            this.btnFirst.CommandName = "1";
            //上一条
            this.btnPrev.CommandName = (this.GridView1.PageIndex == 0) ? "1" : this.GridView1.PageIndex.ToString();
            //下一条
            this.btnNext.CommandName = (this.GridView1.PageCount == 1) ? this.GridView1.PageCount.ToString() : (this.GridView1.PageIndex + 2).ToString();
            //末页
            this.btnLast.CommandName = this.GridView1.PageCount.ToString();
        }

        //排序子句只接受“ order by 字段[ desc]”
        private string GetSortClause(string sort)
        {
            // An empty sort means no order clause at all.
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            // Accepts only " order by ", one name made of word characters, dots and brackets, and
            // an optional " desc". Anything else, such as " order by A.Riqi, A.id", yields "" and
            // leaves the grid unsorted. This matters because SortText returns from the client on
            // every postback.
            return Regex.IsMatch(sort, @"^ order by [\w\.\[\]]+( desc)?$") ? sort : "";
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover hooks go on header and data rows only, so pager and footer rows get none.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortingDirection = "";
            // The direction flips on every click, whatever column is clicked: first descending,
            // then ascending, and so on. The state is kept in ViewState across postbacks.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "";
            }
            sortingDirection = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sortingDirection, CreateMidSql());
            // Stored after binding so later paging and searches reuse this order. PageIndex is
            // left as it is.
            this.SortText.Value = sortingDirection;
        }

        //分页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a one-based page number set in DataBindToGridview. On page 3
                // (PageIndex 2), Prev carries 2 and Next carries 4. Prev stays 1 on the first
                // page, and Next is 1 when there is a single page.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
                DataBindToGridview(this.SortText.Value, CreateMidSql());
            }
            catch
            {
                // Any conversion or binding error lands here, and the grid is not rebound.
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        //跳到指定的页
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int currentPage;
                // Empty, "0" and numbers above PageCount only raise an alert; the rebind after the
                // if chain runs in every branch. Non-numeric text makes Convert.ToInt32 throw into
                // the catch. A negative entry such as -1 passes both checks but fails the range
                // test, so the page is unchanged.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > this.GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    #region
                    if (GoPage.Text.Trim() != "")
                    {
                        currentPage = (int.Parse(GoPage.Text.Trim())) - 1;
                        if (currentPage >= 0 && currentPage < GridView1.PageCount)
                        {
                            GridView1.PageIndex = currentPage;
                        }
                    } 
                   #endregion
                }
                DataBindToGridview(this.SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinding before the alert keeps the grid and pager rendered after a bad entry.
                DataBindToGridview(this.SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Searching rebinds with the current sort, and PageIndex keeps its value.
            DataBindToGridview(this.SortText.Value, CreateMidSql());
        }
        //重置
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The redirect brings a fresh GET, so IsPostBack is false and the filters, sort and
            // page all start empty.
            Response.Redirect("RuKu.aspx");
        }

    }
}
