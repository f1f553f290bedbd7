/*
 * Lists system log rows with filtering, paging, sorting and deletion. CreateMidSql turns the
 * filter boxes into extra conditions. DataBindToGridview adds them to both a list query and a
 * count query, binds the grid, and sets the count labels and pager command names. The current sort
 * clause is kept in the hidden SortText field, so rebinds after paging, searching or deleting
 * reuse it. Session permission checks control the grid and both delete buttons. DelData removes
 * the checked rows by id, and Button3 clears the whole table.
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

namespace mivetia.SystemManage
{
    public class SystemLog : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button Button3;
        protected Button DelData;
        protected TextBox Name;
        protected TextBox Realname;
        protected TextBox Nowtimes;
        protected Button SearchData;
        protected Button Button2;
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
        protected TextBox Username;
        protected HtmlInputHidden SortText;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Each non-empty filter box adds an " and ..." condition, which fits because both base
        /// queries end with "where 1=1"; with all boxes empty it returns an empty string and every
        /// row matches.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (Name.Text != "")
            {
                // The name filter is a substring match on A.Name.
                SqlCreate += " and A.Name like '%" + List.GetFormatStr(Name.Text) + "%'";
            }
            if (Realname.Text != "")
            {
                SqlCreate += " and A.Username = '" + List.GetFormatStr(Username.Text) + "'";
            }
            if (Nowtimes.Text != "")
            {
                // Both sides are reduced to the first ten characters of style 120 (yyyy-mm-dd), so
                // any time of day on the chosen date matches.
                SqlCreate += " and convert(char(10),cast(A.Nowtimes as datetime),120)=convert(char(10),cast('" + List.GetFormatStr(Nowtimes.Text) + "' as datetime),120) ";
            }

            return SqlCreate;
        }
        protected void Page_Load(object sender, EventArgs e)
        {       
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {              
                BindAttribute();
                // On first load SortText.Value is normally empty, so the grid starts unsorted.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }

        }
        public void Bindquanxian()
        {
            // Button3 posts back only when the client-side sc() check returns true.
            Button3.Attributes.Add("onclick", "javascript:return sc();");
            // Each control is passed to QuanXianVis with a code and the session's perstr string;
            // DelData and Button3 share the same code.
            List.QuanXianVis(GridView1, "llll5c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "llll5e", Session["perstr"].ToString());
            List.QuanXianVis(Button3, "llll5e", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // Pressing Enter in the Name box clicks the search button and returns false, so the
            // browser does not submit the form a second way.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            Nowtimes.Attributes.Add("readonly", "readonly");
            Realname.Attributes.Add("readonly", "readonly");
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }

        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        { 
            // The regex lets through only an empty clause or " order by <column>" with an optional
            // " desc", where the column may contain word characters, dots and brackets. Anything
            // else is cleared: " order by A.Nowtimes desc" passes, but "order by Name; x" becomes
            // empty and the query runs unsorted.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^(\s*order by [\w\.\[\]]+( desc)?)?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            //主查询SQL 
            string sql = "select * from qp_crm_SystemLog  as [A]  where 1=1";
            //统计SQL
            string CountSql = "select count(A.id) from qp_crm_SystemLog  as [A]  where 1=1";

            // The same filter string goes on both queries, so the count label matches the rows
            // listed.
            string SelectSql = sql + SqlCreate;
            string SelectCountSql = CountSql + SqlCreate;
            // The sort clause is placed after the filter conditions.
            string sqls = "" + SelectSql + " " + Sqlsort + "";

            GridView1.DataSource = List.GetGrid_Pages_not(sqls);
            GridView1.DataBind();

            string sqla = SelectCountSql;
            // The total row count comes from a separate count query, independent of the grid's
            // paging.
            CountsLabel.Text = "" + List.GetCount(sqla) + "";
            //当前总页数
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            //计算当前显示所属页数和总页数
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Pager command names are 1-based page numbers: at PageIndex 3 (page 4), Prev gets
            // "3", and on the first page it stays "1".
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            // Next is PageIndex + 2, so index 3 gives "5"; when there is one page it is "1".
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Both the header row and the data rows get the hover colour handlers; footer and
            // pager rows do not.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        //获取表格中复选框选中行中的label 的值
        private string CheckCbxDel()
        {
            // Seeding with "0" keeps the IN list non-empty; with rows 5 and 9 checked, the result
            // is "0,5,9".
            string strIDs = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label la = (Label)gr.FindControl("LabVisible");
                int id;
                // A checked row contributes only if its hidden LabVisible text parses as an
                // integer, so non-numeric text never enters the list.
                if (cb.Checked == true && int.TryParse(la.Text.Trim(), out id))
                {
                    if (strIDs == "")
                    {
                        strIDs = id.ToString();
                    }
                    else
                    {
                        strIDs += "," + id.ToString();
                    }
                }
            }
            return strIDs;
        }
        /// <summary>
        /// Collects the LabNameVisible text of every checked row, comma-separated with no seed
        /// value, and returns an empty string when nothing is checked.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string strIDs = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label la = (Label)gr.FindControl("LabNameVisible");
                if (cb.Checked == true)
                {
                    if (strIDs == "")
                    {
                        strIDs = la.Text.ToString();
                    }
                    else
                    {
                        strIDs += "," + la.Text.ToString();
                    }
                }
            }
            return strIDs;
        }
        /// <summary>
        /// Works like CheckCbxDel but returns the raw LabVisible text of checked rows without
        /// parsing it, and has no seed value.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string strIDs = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label la = (Label)gr.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (strIDs == "")
                    {
                        strIDs = la.Text.ToString();
                    }
                    else
                    {
                        strIDs += "," + la.Text.ToString();
                    }
                }
            }
            return strIDs;
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sorting = "";
            // The direction toggles on every sort click, whatever the column: the first click
            // gives " desc", the next gives ascending (empty), and the one after gives desc again.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";
            // Sorting on Nowtimes twice gives " order by Nowtimes desc" and then " order by
            // Nowtimes"; DataBindToGridview still checks this against its pattern.
            sorting = " order by " + e.SortExpression + this.ViewState["SortDirection"].ToString();
            DataBindToGridview(sorting, CreateMidSql());
            // The clause is stored in SortText so later paging and searching keep the same order.
            SortText.Value = sorting;//分页排序
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number, so subtracting 1 gives the grid index;
                // any exception from parsing or setting the index goes to the catch and its "not
                // that many pages" alert.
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
                // Empty input, "0", or a number above PageCount each trigger an alert and leave
                // PageIndex unchanged; non-numeric text throws in Convert.ToInt32 and is handled
                // in the catch.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else if (GoPage.Text.Trim() != "")
                {
                    // Input "3" becomes index 2, and the bounds are checked again before PageIndex
                    // is set.
                    int n = int.Parse(GoPage.Text.Trim()) - 1;
                    if (n >= 0 && n < GridView1.PageCount)
                    {
                        GridView1.PageIndex = n;
                    }
                }
                // Every path that does not throw rebinds with the stored sort and the current
                // filters.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The catch path rebinds first, so the grid still renders before the alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string strIDs = CheckCbxDel();
            // When nothing is checked the list is just "0", and the delete is still sent to the
            // database.
            string sql = "  Delete from qp_crm_SystemLog  where ID in (" + strIDs + ")";
            List.ExeSql(sql);
            List.InsertLog("删除系统日志", "系统日志");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET request, which drops the filters,
            // sort and page index.
            Response.Redirect("SystemLog.aspx");
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            // This deletes every log row regardless of the filters; the log entry is written
            // afterwards, so the refreshed grid can show it.
            string sql = "Delete from qp_crm_SystemLog";
            List.ExeSql(sql);
            List.InsertLog("删除系统日志", "系统日志");
            DataBindToGridview(SortText.Value, CreateMidSql());

        }
    }
}
