/*
 * Shows complaint records in a paged, sortable GridView, filtered by the query-string Key.
 * DataBindToGridview builds one shared FROM/WHERE clause and appends the Key-specific condition
 * and parameters from CreateMidSql. It then runs both the page query and the total count with the
 * same parameter list. Sorting, the pager links and the go-to-page button change GridView state
 * and rebind through it, carrying the current sort clause in the hidden SortText field across
 * postbacks.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.Fenxi.Shouhou
{
    /// <summary>
    /// 投诉统计的详情：Key=1 为 Shouhou2List.aspx 某月（Year、Month）的投诉，所监控人员录入的；
    /// Key=10 为 Shouhou6.aspx 某投诉分类（Fenlei）的投诉，所监控人员客户的。
    /// </summary>
    public partial class TousuList : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        // 条件查询：附加到 where 之后的条件及其参数（名称、值成对），同时写标题
        public string CreateMidSql(System.Collections.Generic.List<object> pars)
        {
            // When Key is neither 1 nor 10, no extra condition or title is added, so every
            // complaint of a non-deleted customer is listed.
            string midSql = string.Empty;
            if (Request.QueryString["Key"] == "1")
            {
                int year = int.Parse(Request.QueryString["Year"]), month = int.Parse(Request.QueryString["Month"]);
                // Key 1 matches the recorder A.Username against the supervisor's comma-wrapped
                // RyUsername list, plus the year and month of A.Shijian.
                midSql = " and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@username)+',') > 0 and Year(A.Shijian)=@year and Month(A.Shijian)=@month";
                pars.AddRange(new object[] { "@year", year, "@month", month });
                ViewState["Title"] = "<font color=red>投诉月度统计，</font><font color=blue>" + year + "年" + month + "月，</font>";
            }
            if (Request.QueryString["Key"] == "10")
            {
                // Key 10 matches the customer's owner C.Username rather than the recorder, plus
                // the complaint category.
                midSql = " and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@username)+',') > 0 and A.Fenlei=@fenlei";
                pars.AddRange(new object[] { "@fenlei", int.Parse(Request.QueryString["Fenlei"]) });
                ViewState["Title"] = "<font color=red>投诉分类分布，</font><font color=blue>分类：" + (Request.QueryString["Fenlei"] == "0" ? "未分类" : HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", Request.QueryString["Fenlei"]))) + "，</font>";
            }
            return midSql;
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Only a clause shaped like " order by A.Shijian", with an optional " desc", is kept.
            // Anything else, such as text with a semicolon or extra words, is dropped and the list
            // comes back unsorted.
            if (!string.IsNullOrEmpty(Sqlsort) && !Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                Sqlsort = "";
            }
            System.Collections.Generic.List<object> pars = new System.Collections.Generic.List<object>();
            // @username goes in first because both Key conditions reference it.
            pars.AddRange(new object[] { "@username", Session["username"].ToString() });
            // The same where text feeds the page query and the count, so CountsLabel always uses
            // the grid's filter.
            string where = " from [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0" + CreateMidSql(pars);
            mivetia.KCGL.KcData data = new mivetia.KCGL.KcData(List);
            GridView1.DataSource = data.Table("select A.id,A.Zhuti,A.Shijian,A.Toushuren,A.Realname,B.Name as FenleiName,C.ZhuJiJc as KhName" + where + Sqlsort, pars.ToArray());
            GridView1.DataBind();
            // This counts matching rows across all pages, not just the rows on the current page.
            CountsLabel.Text = data.Row("select count(A.id)" + where, pars.ToArray())[0].ToString();
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // Pager CommandNames hold 1-based page numbers that PagerButtonClick turns back into a
            // 0-based index. On page 3 of 5, Prev is "2", Next "4" and Last "5".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover script; pager and footer rows keep their
            // default style.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flips on every sort click, whatever the column: the first click sorts
            // descending, the next ascending.
            ViewState["SortDirection"] = ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString() == "" ? " desc" : "";
            SortText.Value = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(SortText.Value);
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // The cast requires sender to be a LinkButton, so any other control wired to this
            // handler throws here.
            GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
            DataBindToGridview(SortText.Value);
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            int page;
            if (GoPage.Text.Trim() == "")
            {
                Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
            }
            else if (!int.TryParse(GoPage.Text.Trim(), out page))
            {
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
            else if (page < 1 || page > GridView1.PageCount)
            {
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            }
            else
            {
                GridView1.PageIndex = page - 1;
            }
            // Rebinding runs even after an alert, so an invalid entry redraws the current page
            // unchanged.
            DataBindToGridview(SortText.Value);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                btnFirst.Attributes["onclick"] = "javascript:return showwait();";
                btnPrev.Attributes["onclick"] = "javascript:return showwait();";
                btnNext.Attributes["onclick"] = "javascript:return showwait();";
                btnLast.Attributes["onclick"] = "javascript:return showwait();";
                Button1.Attributes["onclick"] = "javascript:return chkyema();";
                // SortText is empty on the first request, so the initial list is unsorted.
                DataBindToGridview(SortText.Value);
            }
        }
    }
}
