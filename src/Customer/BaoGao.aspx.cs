/*
 * Lists the session user's own work reports from qp_crm_BaoGao, filtered by title, category and a
 * date range, in a sortable, paged grid with checkbox-driven delete, view and edit. Filter values
 * are joined into the SQL text after passing through List.GetFormatStr. Each handler calls
 * CreateMidSql again, so the filter controls as posted decide the rows shown. The sort clause is
 * kept in the SortText hidden field and checked by OrderClause before use. View and edit pass the
 * checked row ids to BaoGao_show and BaoGao_update in the query string.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.Customer
{
    public class BaoGao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Titles;
        protected DropDownList LeiBie;
        protected TextBox Starttime;
        protected TextBox Endtime;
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
        protected HtmlInputHidden SortText;
        protected TextBox KhId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;


        public string CreateMidSql()
        {
            // Each filter adds an " and ..." clause, which DataBindToGridview appends after its
            // Username condition; an empty title or category leaves that filter out.
            string MidSql = string.Empty;
            if (Titles.Text != "")
            {
                MidSql += " and Titles like '%" + List.GetFormatStr(Titles.Text) + "%'";
            }
            if (LeiBie.SelectedValue != "")
            {
                MidSql += " and LeiBie = '" + List.GetFormatStr(LeiBie.SelectedValue) + "'";
            }
            // This only checks that both boxes are non-empty; the text reaches SQL Server as a
            // literal and is converted there.
            if (Starttime.Text != ""&&Endtime.Text!="")
            {
                // When the boxes hold plain dates, BETWEEN stops at 00:00 of the end day, and the
                // two DATEDIFF(dd)=0 tests add the whole calendar days of start and end. A report
                // at 15:00 on the end day is past the BETWEEN bound but matches the second
                // DATEDIFF.
                MidSql += " and ((NowTimes between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,NowTimes,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,NowTimes,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return MidSql;
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            this.list = new ixvetro.Public.BindDrowDownList(this.List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    this.BindAttribute();
                    // On first load the boxes are empty, so every report of the user is listed.
                    this.DataBindToGridview(SortText.Value, CreateMidSql());
                    this.Bindquanxian();
                }
            }
        }
        public void Bindquanxian()
        {
            // Each button is passed to List.QuanXianVis with its own code and the session's
            // perstr. Session["perstr"] must be set, or ToString throws.
            this.List.QuanXianVis(this.AddData, "aaaa6b", Session["perstr"].ToString());
            this.List.QuanXianVis(this.UpdateData, "aaaa6d", Session["perstr"].ToString());
            this.List.QuanXianVis(this.ShowData, "aaaa6c", Session["perstr"].ToString());
            this.List.QuanXianVis(this.DelData, "aaaa6e", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            // Pressing Enter in the title box clicks SearchData on the client, and return false
            // cancels the key's default action.
            Titles.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // Edit, view and delete first run the client checks updatecheck or delcheck; when a
            // check returns false, the click posts nothing back.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }

        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            //简单方式
            string sql = "select A.*"
                     + " from [qp_crm_BaoGao] as [A]"
                     + "  where A.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            // Filters follow the Username condition, so each added clause narrows only the user's
            // own rows. With no valid sort there is no ORDER BY, and row order is left to the
            // database.
            string orderstr = sql + SqlCreate;
            string str = "";
            str = "" + orderstr + " " + OrderClause(Sqlsort) + "";
            this.GridView1.DataSource = List.GetGrid_Pages_not(str);
            this.GridView1.DataBind();

            //实现分页记录数
            string jilu = "select count(A.id)" + " from [qp_crm_BaoGao] as [A]" + "  where A.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string tmp2 = jilu + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(tmp2) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // These values are 1-based page numbers read by PagerButtonClick. With 5 pages on page
            // 2 (PageIndex 1), Prev becomes "1" and Next "3"; with a single page, Next stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        private static string OrderClause(string sqlsort)
        {
            // Accepts only " order by " followed by one name of word characters, dots and brackets
            // and an optional " desc", such as " order by [A].[NowTimes] desc". Null, an empty
            // string or anything else gives no ordering.
            if (sqlsort != null && Regex.IsMatch(sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                return sqlsort;
            }
            return "";
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // The single | evaluates both comparisons; for two plain bools the result is the same
            // as with ||.
            if (e.Row.RowType == DataControlRowType.Header | e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        private string CheckCbxDel()
        {
            // Because the result starts from "0", it is never empty. Checking rows with ids 7 and
            // 9 yields "0,7,9", and with nothing checked it is "0", so the IN list in
            // DelData_Click always has a value.
            string IDSelect = "0";
            for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
            {
                GridViewRow gr = GridView1.Rows[rowIndex];
                System.Web.UI.WebControls.CheckBox cbk = (System.Web.UI.WebControls.CheckBox)gr.FindControl("CheckSelect");

                System.Web.UI.WebControls.Label LabVis = (System.Web.UI.WebControls.Label)gr.FindControl("LabVisible");

                if (cbk.Checked == true)
                {
                    if (IDSelect == "")
                    {
                        IDSelect = LabVis.Text.ToString();

                    }
                    else
                    {
                        IDSelect = IDSelect + "," + LabVis.Text.ToString();
                    }
                }
            }
            return IDSelect;
        }

        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible text of the checked rows with commas; the result is empty
            // when no row is checked.
            string Select = string.Empty;

            for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
            {
                GridViewRow gr = GridView1.Rows[rowIndex];
                System.Web.UI.WebControls.CheckBox cbk = (System.Web.UI.WebControls.CheckBox)gr.FindControl("CheckSelect");
                //ID
                System.Web.UI.WebControls.Label LabVis = (System.Web.UI.WebControls.Label)gr.FindControl("LabNameVisible");

                if (cbk.Checked == true)
                {
                    if (Select == "")
                    {
                        Select = LabVis.Text.ToString();

                    }
                    else
                    {
                        Select = Select + "," + LabVis.Text.ToString();
                    }
                }
            }
            return Select;
        }
        private string CheckCbxUpdate()
        {
            // Starts empty, so checked ids 7 and 9 give "7,9" and no selection gives "".
            // BaoGao_update's ReportId turns either of these into 0.
            string IDSelect = string.Empty;

            for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
            {
                GridViewRow gr = GridView1.Rows[rowIndex];
                System.Web.UI.WebControls.CheckBox cbk = (System.Web.UI.WebControls.CheckBox)gr.FindControl("CheckSelect");
                //ID
                System.Web.UI.WebControls.Label LabVis = (System.Web.UI.WebControls.Label)gr.FindControl("LabVisible");

                if (cbk.Checked == true)
                {
                    if (IDSelect == "")
                    {
                        IDSelect = LabVis.Text.ToString();

                    }
                    else
                    {
                        IDSelect = IDSelect + "," + LabVis.Text.ToString();
                    }
                }
            }
            return IDSelect;
        }
        /***************************< 父摸板 排序 >***********************************/
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortType = "";
            // The direction flips on every sort click regardless of column: descending first, then
            // ascending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sortType = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sortType, CreateMidSql());
            SortText.Value = sortType;

        }

        //翻页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {

                // CommandName is a 1-based page number. A bad value or any exception from the
                // rebind falls into the catch, which shows the same alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(SortText.Value, CreateMidSql());

            }
            catch
            {

                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /***************************< 父摸板 分页 >***********************************/
        protected void Button1_Click1(object sender, EventArgs e)
        {

            try
            {
                // The tests run in order: blank first, then "0" or a number above PageCount. Text
                // that is not an integer makes Convert.ToInt32 throw into the catch, which rebinds
                // and then alerts.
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
                    // A negative entry such as -1 passes the earlier tests but gives ipage -2 and
                    // fails this range check, so the page only gets rebound.
                    int ipage = int.Parse(GoPage.Text.Trim()) - 1;
                    if (ipage >= 0 && ipage < GridView1.PageCount)
                    {
                        GridView1.PageIndex = ipage;
                    }
                }

                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }


        protected void SearchData_Click(object sender, EventArgs e)
        {
            // PageIndex is not reset here, so the new filter is shown at the page index the grid
            // already had.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string Select = CheckCbxDel();
            // The checked ids go straight into the IN list; with none checked the list is "in
            // (0)".
            string updatests = "  Delete from qp_crm_BaoGao  where ID in (" + Select + ")";
            List.ExeSql(updatests);
            // The log entry is written after the delete and before the rebind, and the rebind
            // shows the list without the removed rows.
            List.InsertLog("删除工作报告", "工作报告");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoGao_add.aspx");
        }
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The query string receives the comma-joined ids of every checked row.
            Response.Redirect("BaoGao_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoGao_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoGao.aspx");
        }
    }
}
