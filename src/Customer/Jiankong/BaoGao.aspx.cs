/*
 * Lists the reports written by people the current user supervises, according to that user's row in
 * qp_crm_JianKong, with title and category filters, paging and sorting. Where builds the filter
 * text and a name-value parameter list, and DataBindToGridview runs both the row query and the
 * count with them. The hidden SortText field carries the sort across postbacks. The page only
 * reads data; its one action sends the ticked ids to the show page.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace mivetia.Customer.Jiankong
{
    /// <summary>
    /// 监控客户报告：本人（主管）在监控设置 qp_crm_JianKong 里监控的人员所写的报告，可按标题、类别查询，
    /// 查看时转到 StockOut_show.aspx（其类为 Jiankong.BaoGao_show，可批复）。
    /// </summary>
    public partial class BaoGao : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the login session value, the page alerts, sends the parent frame to the
            // entry page and ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Pressing Enter in the title box clicks the search button and returns false,
                // which replaces the default form submit.
                Titles.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
                SearchData.Attributes["onclick"] = "javascript:return showwait();";
                ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
                btnFirst.Attributes["onclick"] = "javascript:return showwait();";
                btnPrev.Attributes["onclick"] = "javascript:return showwait();";
                btnNext.Attributes["onclick"] = "javascript:return showwait();";
                btnLast.Attributes["onclick"] = "javascript:return showwait();";
                Button1.Attributes["onclick"] = "javascript:return chkyema();";
                // The first binding runs before the permission calls. QuanXianVis gets the grid
                // and the show button with code aaaa8c and the permission string stored at login.
                DataBindToGridview(SortText.Value);
                List.QuanXianVis(GridView1, "aaaa8c", Session["perstr"].ToString());
                List.QuanXianVis(ShowData, "aaaa8c", Session["perstr"].ToString());
            }
        }

        /// <summary>
        /// 查询条件的SQL与参数
        /// </summary>
        private string Where(List<object> parameters)
        {
            // RyUsername is a comma list, and wrapping both sides in commas makes only whole names
            // match. With RyUsername "u1,u2" the search string is ",u1,u2,", so author "u2"
            // matches ",u2," while author "u" does not. If the user has no supervisor row, the
            // subquery is NULL, so the concatenation is NULL under SQL Server's default null
            // handling and no report qualifies.
            string where = " from qp_crm_BaoGao as A where CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@username)+',') > 0";
            parameters.AddRange(new object[] { "@username", Session["username"].ToString() });
            if (Titles.Text.Trim() != "")
            {
                where += " and A.Titles like @titles";
                parameters.AddRange(new object[] { "@titles", "%" + Titles.Text.Trim() + "%" });
            }
            if (LeiBie.SelectedValue != "")
            {
                where += " and A.LeiBie = @leibie";
                // An empty selection means all categories. Otherwise the value is parsed as an int
                // before it becomes a parameter.
                parameters.AddRange(new object[] { "@leibie", int.Parse(LeiBie.SelectedValue) });
            }
            return where;
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // The same sort whitelist applies: either empty or " order by name" with an optional "
            // desc". Anything else falls back to order by A.id desc.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^( order by [\w\.]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            List<object> parameters = new List<object>();
            string where = Where(parameters);
            GridView1.DataSource = List.GetGrid_Pages_not("select A.id,A.Titles,A.LeiBie,A.NowTimes,A.Realname" + where + " " + (Sqlsort == "" ? "order by A.id desc" : Sqlsort), parameters.ToArray());
            GridView1.DataBind();
            // The count uses the same filter and parameters, so it reports the full filtered
            // total.
            CountsLabel.Text = Convert.ToString(List.GetCount("select count(A.id)" + where, parameters.ToArray()));
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName values are 1-based pages. On PageIndex 1 (page 2), Prev holds "1" and
            // Next holds "3", and with one page both stay "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// 选中行的id，以逗号分隔
        /// </summary>
        private string CheckCbx()
        {
            // Checked rows with an integer id label are joined with commas, e.g. "3,7"; the result
            // is "" when none are ticked.
            string ids = "";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label lb = (Label)gr.FindControl("LabVisible");
                int id;
                if (cb.Checked && int.TryParse(lb.Text, out id))
                {
                    ids = ids == "" ? id.ToString() : ids + "," + id;
                }
            }
            return ids;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flag is shared by all columns and flips on every sort click.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString() == "")
            {
                ViewState["SortDirection"] = " desc";
            }
            else
            {
                ViewState["SortDirection"] = "";
            }
            // SortText is saved after binding, so later paging and searches keep this order.
            string sort = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(sort);
            SortText.Value = sort;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The page number is 1-based, so 1 is subtracted. A parse or bind failure shows
                // the "no such page" alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value);
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            int page;
            // Only a non-empty integer between 1 and PageCount moves the page, but the grid is
            // rebound after every check.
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
            DataBindToGridview(SortText.Value);
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // A new search returns to the first page.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The comma-separated id list is passed as the id query value.
            Response.Redirect("StockOut_show.aspx?id=" + CheckCbx());
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh first load.
            Response.Redirect("BaoGao.aspx");
        }
    }
}
