/*
 * Lists gift-issue records joined to their gift names in a pageable, sortable grid, with search
 * filters and a total quantity. Page_Load checks the session, fills the gift dropdown and binds
 * the grid on the first request. Each search, sort, page or delete action rebuilds the filter with
 * CreateMidSql and rebinds through DataBindToGridview. The hidden SortText field carries the
 * current ORDER BY clause between postbacks, so paging and searching keep the chosen order. Add,
 * show and update actions redirect to sibling pages and pass the ids of the checked rows.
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
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace mivetia.ShiChang.LiPin
{
    public class LiPinLy : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button AddData;
        protected System.Web.UI.WebControls.Button ShowData;
        protected System.Web.UI.WebControls.Button UpdateData;
        protected System.Web.UI.WebControls.Button DelData;
        protected System.Web.UI.WebControls.DropDownList YinShuaID;
        protected System.Web.UI.WebControls.TextBox LingYong;
        protected System.Web.UI.WebControls.TextBox Starttime;
        protected System.Web.UI.WebControls.TextBox Endtime;
        protected System.Web.UI.WebControls.Button SearchData;
        protected System.Web.UI.WebControls.Button Button2;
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
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;

        /// <summary>
        /// Data helper that every method here uses for queries; the dropdown binder below wraps it
        /// and is only created in Page_Load, so it must not be used before Page_Load runs.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        //申明绑定类型参数
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Builds the WHERE fragment shared by the total, the grid and the count queries; each part
        /// starts with " and " so it can follow "where 1=1", and an empty result means no filter.
        /// </summary>
        public string CreateMidSql()
        {
            string sqlEx = string.Empty;
            if (LingYong.Text != "")
            {
                sqlEx = sqlEx + " and LingYong like '%" + List.GetFormatStr(LingYong.Text) + "%'";
            }
            if (YinShuaID.SelectedValue != "")
            {
                sqlEx = sqlEx + " and YinShuaID = '" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            }
            // Dates filter only when both boxes are filled; one date alone is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // The datediff tests also match rows on the start or end day itself, so a record
                // stamped at 15:00 on the end date is still included although BETWEEN against a
                // bare date would stop at midnight.
                sqlEx = sqlEx + " and ((Shijian between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,Shijian,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,Shijian,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return (sqlEx);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, including postbacks, because the field starts null and later
            // handlers may use it.
            list = new ixvetro.Public.BindDrowDownList(List);
            string sql;
            // A missing session writes an alert script, sends the parent window to a fixed page,
            // and ends the response so nothing else renders.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                // Gift dropdown uses the id as value and the name as text; an empty SelectedValue
                // later means no gift filter.
                sql = "select id,Mingcheng from qp_crm_LiPin";
                list.Bind_DropDownList_kong(YinShuaID, sql, "id", "Mingcheng");
                //绑定控件属性
                this.BindAttribute();
                //DataBind
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                //绑定权限
                this.Bindquanxian();
            }
        }
        /// <summary>
        /// Needs Session["perstr"] to be set, or ToString throws; each action button is passed to
        /// QuanXianVis with its own code and that permission string.
        /// </summary>
        public void Bindquanxian()
        {
            // Readonly stops typing into the date boxes.
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            List.QuanXianVis(AddData, "jjjj4bb", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "jjjj4bd", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "jjjj4bc", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "jjjj4be", Session["perstr"].ToString());
        }
        /// <summary>
        /// Wires client scripts; a button whose script returns false does not post back, so the
        /// checks in updatecheck, delcheck and chkyema run before the server handlers.
        /// </summary>
        public void BindAttribute()
        {
            //回车搜索
            LingYong.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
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
        /// Keeps the sort clause only if it is empty or has the form "order by col[, col]
        /// [asc|desc]", where a col is word characters, dots or brackets; e.g. " order by A.Shijian
        /// desc" passes, while anything with quotes, semicolons or parentheses returns an empty
        /// string and the grid is left unsorted.
        /// </summary>
        private string CheckSortSql(string sortSql)
        {
            if (string.IsNullOrEmpty(sortSql) ||
                Regex.IsMatch(sortSql, @"^\s*order\s+by\s+[\w\.\[\]]+(\s*,\s*[\w\.\[\]]+)*(\s+(asc|desc))?\s*$", RegexOptions.IgnoreCase))
            {
                return sortSql;
            }
            return string.Empty;
        }
        /// <summary>
        /// Runs three queries with the same filter: the quantity sum for AllMoney, the rows for the
        /// grid, and the row count, then sets the pager labels and the target page of each pager
        /// link.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            Sqlsort = CheckSortSql(Sqlsort);
            string sql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.YinShuaID,A.LingYong,A.Shijian,A.Shuliang," +
                "D.Mingcheng as YinShua from " +
                "[qp_crm_LiPinLy] as [A] inner join [qp_crm_LiPin] as [D] on [A].[YinShuaID] = [D].id" +
                " where 1=1";
            string sql2 = sql + SqlCreate;
            string ss = "select sum(A.Shuliang) as AllShuliang from " +
              "[qp_crm_LiPinLy] as [A] inner join [qp_crm_LiPin] as [D] on [A].[YinShuaID] = [D].id" +
              " where 1=1 " + SqlCreate + " ";
            // The reader is closed before the grid query runs, whatever branch set AllMoney.
            SqlDataReader dr = List.GetList(ss);
            if (dr != null)
            {
                if (dr.Read())
                {
                    try
                    {
                        // Any failure to format the sum falls back to "0.00", as does a null
                        // reader or a result with no row.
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
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            if (dr != null)
            {
                dr.Close();
            }
            string sqll = "" + sql2 + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sqll);
            GridView1.DataBind();
            string sql4 = "select count(A.id) " +
               "from  " +
               "[qp_crm_LiPinLy] as [A] inner join [qp_crm_LiPin] as [D] on [A].[YinShuaID] = [D].id" +
               " where 1=1";
            string sql5 = sql4 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(sql5) + "";
            // Page count and index come from the GridView after DataBind, so they reflect the
            // PageIndex set by the caller.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // CommandName holds the 1-based target page that PagerButtonClick reads; e.g. on the
            // third of five pages (PageIndex 2) first is "1", prev "2", next "4" and last "5".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        /// <summary>
        /// Adds hover-highlight script to header and data rows only; footer, pager and other rows
        /// are left unchanged.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            //检查Type类型
            if ((e.Row.RowType != DataControlRowType.Header) &&
                (e.Row.RowType != DataControlRowType.DataRow))
            {
                return;
            }
            e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
            e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
        }
        /// <summary>
        /// Joins the LabVisible ids of checked rows for the delete statement; the result starts
        /// with "0", so checking ids 5 and 7 gives "0,5,7" and checking none gives "0", which keeps
        /// the IN list non-empty.
        /// </summary>
        private string CheckCbxDel()
        {
            string chInput = "0";
            System.Web.UI.WebControls.CheckBox ch = new CheckBox();
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dataGridItem = GridView1.Rows[i];
                ch = (System.Web.UI.WebControls.CheckBox)dataGridItem.FindControl("CheckSelect");
                Label id_lpid = (Label)dataGridItem.FindControl("LabVisible");
                if (ch.Checked)
                {
                    if (chInput == "")
                    {
                        chInput = id_lpid.Text.ToString();
                    }
                    else
                    {
                        chInput = chInput + "," + id_lpid.Text.ToString();
                    }
                }
            }
            return chInput;
        }
        private string CheckCbxNameDel()
        {
            System.Web.UI.WebControls.CheckBox ch = new CheckBox();

            string chInput = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dataGridItem = GridView1.Rows[i];
                ch = (System.Web.UI.WebControls.CheckBox)dataGridItem.FindControl("CheckSelect");
                Label id_lpexpnamelist = (Label)dataGridItem.FindControl("LabNameVisible");
                if (ch.Checked)
                {
                    if (chInput == "")
                    {
                        chInput = id_lpexpnamelist.Text.ToString();
                    }
                    else
                    {
                        chInput = chInput + "," + id_lpexpnamelist.Text.ToString();
                    }
                }
            }
            return chInput;
        }
        /// <summary>
        /// Same join as the delete version but starting empty, so no checked rows yields "" and one
        /// checked row yields just its id, e.g. "12".
        /// </summary>
        private string CheckCbxUpdate()
        {
            string chInput = string.Empty;
            System.Web.UI.WebControls.CheckBox ch = new CheckBox();
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dataGridItem = GridView1.Rows[i];
                ch = (System.Web.UI.WebControls.CheckBox)dataGridItem.FindControl("CheckSelect");
                Label id_lpid = (Label)dataGridItem.FindControl("LabVisible");
                if (ch.Checked)
                {
                    if (chInput == "")
                    {
                        chInput = id_lpid.Text.ToString();
                    }
                    else
                    {
                        chInput = chInput + "," + id_lpid.Text.ToString();
                    }
                }
            }
            return chInput;
        }
        /// <summary>
        /// Each sort click flips the stored direction: the first click gives " desc", the next
        /// gives "" (ascending), then " desc" again, no matter which column is clicked.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sqlEx = "";
            if (ViewState["SortDirection"] == null ||
               ViewState["SortDirection"].ToString().CompareTo("") == 0)
                ViewState["SortDirection"] = " desc";
            else
                ViewState["SortDirection"] = "";
            sqlEx = " order by " + e.SortExpression + ViewState["SortDirection"];
            this.DataBindToGridview(sqlEx, CreateMidSql());
            // Saved after binding so later paging, searches and deletes reuse the same order.
            SortText.Value = sqlEx;
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Converts the link's 1-based CommandName to a 0-based PageIndex; a parse failure
                // shows the too-many-pages alert without rebinding.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /// <summary>
        /// Jumps to the page typed in GoPage and rebinds in every branch, so the grid shows again
        /// after any of the alerts.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int IndexValue;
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

                        IndexValue = int.Parse(GoPage.Text.Trim()) - 1;
                        // Catches values the checks above let through, such as "-1", which gives
                        // IndexValue -2 and leaves the page unchanged.
                        if (IndexValue >= 0 && IndexValue < GridView1.PageCount)
                        {
                            GridView1.PageIndex = IndexValue;
                        }
                    }
                }
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
                return;
            }
        }
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            // Deletes the checked ids, writes a log entry, then rebinds with the current filter
            // and order.
            string sqlid = this.CheckCbxDel();
            string sql = "  Delete from qp_crm_LiPinLy  where ID in (" + sqlid + ")";
            List.ExeSql(sql);
            List.InsertLog("删除礼品领用", "礼品领用记录");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPinLy_add.aspx");
        }
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // Passes the comma-joined ids of checked rows as the id query value.
            Response.Redirect("LiPinLy_show.aspx?id=" + this.CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPinLy_update.aspx?id=" + this.CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPinLy.aspx");
        }
    }
}
