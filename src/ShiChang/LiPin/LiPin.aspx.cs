/*
 * A gift list page: first loads check the session, wire client-side script to the controls, bind
 * the grid and its totals, then apply button permissions. CreateMidSql builds the shared name
 * filter and fills a flat list of parameter names and values, and DataBindToGridview uses both for
 * an aggregate query and for the list query. The hidden SortText field keeps the current ORDER BY
 * text across postbacks, so sorting, paging, search and delete all rebind with it. Selected row
 * ids come from each row's CheckSelect box and LabVisible label and go to the show and update
 * pages in the query string.
 */
namespace mivetia.ShiChang.LiPin
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using ixvetro.Public;

    /// <summary>
    /// 礼品列表（印刷品列表的样式）：按名称查询，数量、库存、总价合计，新增、查看、修改、删除
    /// </summary>
    public partial class LiPin : System.Web.UI.Page
    {
        Db List = new Db();

        /// <summary>
        /// 查询条件（值作为参数传入）
        /// </summary>
        private string CreateMidSql(List<object> parameters)
        {
            // Returns an empty string when Mingcheng is blank, so the query keeps only "where 1=1"
            // and lists every row.
            string midsql = string.Empty;
            if (this.Mingcheng.Text != "")
            {
                midsql += " and Mingcheng like @mingcheng";
                // The list alternates name then value; a search for "pen" adds "@mingcheng" and
                // "%pen%", a contains match.
                parameters.AddRange(new object[] { "@mingcheng", "%" + Mingcheng.Text + "%" });
            }
            return midsql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // An expired session gets an alert, the parent frame is sent to the main page, and
            // Response.End stops the rest of the page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Binding runs only on the first request; postback handlers rebind on their own
                // after changing page, sort or filter.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value);
                    Bindquanxian();
                }
            }
        }

        public void Bindquanxian()
        {
            // Each button is checked against its own code in the permission string held in
            // session.
            List.QuanXianVis(AddData, "jjjj4ab", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "jjjj4ac", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "jjjj4ad", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "jjjj4ae", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // Enter in the name box clicks SearchData instead of submitting the form another way.
            Mingcheng.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 合计值，没有记录时为 0.00
        /// </summary>
        private static string Total(object value)
        {
            // Empty sums come back as DBNull and show as "0.00"; otherwise "N" gives two decimals
            // with grouping, e.g. 1234.5 becomes "1,234.50" in an en-US culture.
            return value == null || value == DBNull.Value ? "0.00" : string.Format("{0:N}", value);
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Only an empty string or a single " order by Column" with an optional " desc" is
            // allowed; anything else, such as two columns separated by a comma, is cleared and the
            // list is unsorted.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^(\s*order by [\w\.]+( desc)?)?$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            List<object> parameters = new List<object>();
            string SqlCreate = CreateMidSql(parameters);
            // The totals use the same filter and parameters as the grid, so they cover every
            // matching row and not only the current page.
            using (SqlDataReader dr = List.GetList("select sum(ShuLiang) as AllShuLiang,sum(Kucun) as AllKucun,sum(Zongjia) as AllZongjia,count(id) as AllCount from [qp_crm_LiPin] where 1=1" + SqlCreate, parameters.ToArray()))
            {
                if (dr.Read())
                {
                    ShuLiang.Text = Total(dr["AllShuLiang"]);
                    Kucun.Text = Total(dr["AllKucun"]);
                    Zongjia.Text = Total(dr["AllZongjia"]);
                    CountsLabel.Text = "" + dr["AllCount"] + "";
                }
            }
            GridView1.DataSource = List.GetGrid_Pages_not("select * from [qp_crm_LiPin] where 1=1" + SqlCreate + " " + Sqlsort, parameters.ToArray());
            GridView1.DataBind();
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number; on page 3 (index 2) Prev gets "2", and on
            // the first page it stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // Next is the current index plus two, e.g. index 2 gives "4"; with a single page it is
            // "1".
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
        /// 选中记录的ID
        /// </summary>
        private string CheckCbxUpdate()
        {
            // Ids of checked rows joined by commas, e.g. "5,9"; an empty string when nothing is
            // checked.
            string resultid = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label la = (Label)row.FindControl("LabVisible");
                if (cbx.Checked)
                {
                    resultid = resultid == "" ? la.Text : resultid + "," + la.Text;
                }
            }
            return resultid;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction toggles on every sort click whatever the column, and the first click
            // sorts descending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "";
            }
            string Sqlsort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(Sqlsort);
            // Stored after binding so later paging, search and delete reuse the same order.
            SortText.Value = Sqlsort;
        }

        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // Subtracts one to get the zero-based index; a CommandName that is not a number
                // throws, and the catch shows the "no such page" alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value);
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            int page;
            // Empty, non-numeric or out-of-range input only shows an alert and keeps the current
            // page, yet the grid is still rebound below.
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
            // A new search starts at the first page so the index can't point past the end of a
            // shorter result.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label la = (Label)row.FindControl("LabVisible");
                int id;
                // Rows whose hidden id isn't an integer are skipped; each checked row is deleted
                // by its own statement.
                if (cbx.Checked && int.TryParse(la.Text, out id))
                {
                    List.ExeSql("delete from qp_crm_LiPin where id=@id", "@id", id);
                }
            }
            // Logged once per click, even when no row was checked.
            List.InsertLog("删除礼品", "礼品管理");
            DataBindToGridview(SortText.Value);
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPin_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // 礼品的查看页是本目录的 YinShuaPin_show.aspx（其类读取 qp_crm_LiPin）
            Response.Redirect("YinShuaPin_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPin_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading by redirect starts a fresh request, so the name filter and the sort held
            // in SortText and ViewState are cleared.
            Response.Redirect("LiPin.aspx");
        }
    }
}
