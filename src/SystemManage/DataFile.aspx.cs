/*
 * Lists, in a paged GridView, the qp_crm_DataFile rows whose type matches the type query-string
 * value and whose ifdel is 0. It offers add, edit, soft delete, sorting and page jumps. Every
 * rebind goes through DataBindToGridview, which recounts the rows, reloads the grid with the given
 * ORDER BY text, and resets the pager labels and the CommandName of the four pager links. Those
 * links carry a 1-based page number that PagerButtonClick turns back into PageIndex, and
 * Button1_Click1 does the same from the GoPage box. Selected ids come from each row's CheckSelect
 * box and LabVisible label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;

using ixvetro.Public;

namespace mivetia.SystemManage
{
    public partial class DataFile : System.Web.UI.Page
    {
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview("order by id asc");
                    Bindquanxian();
                    // FileName is kept in view state for the first request only, and DelData_Click
                    // reads it on a later postback for its log text.
                    ViewState["FileName"] = List.CRMsType(Request.QueryString["type"].ToString());
                }
            }
        }
        public void Bindquanxian()
        {

            // All three buttons use the same code.
            List.QuanXianVis(AddData, "llll8", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "llll8", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "llll8", Session["perstr"].ToString());

        }
        public void BindAttribute()
        {
            // Each client function decides whether its button posts back. Returning false cancels
            // the click.
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // The count uses the same type filter as the grid query, with single quotes doubled.
            string sqlh = "select count(id) from  qp_crm_DataFile where type='" + Request.QueryString["type"].ToString().Replace("'", "''") + "' and ifdel=0";
            CountsLabel.Text = "" + List.GetCount(sqlh) + "";

            string SqlSelect;
            // Sqlsort is appended after the filter, so it must be empty or a complete ORDER BY
            // clause.
            SqlSelect = "select * from qp_crm_DataFile  where type='" + Request.QueryString["type"].ToString().Replace("'", "''") + "' and ifdel=0 " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(SqlSelect);
            GridView1.DataBind();

            // PageCount and PageIndex are read after DataBind, so they reflect the rows just
            // loaded.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds 1-based page numbers. On the first page (PageIndex 0) Prev points
            // to 1. On page 4 (PageIndex 3) it points to page 3.
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : (GridView1.PageIndex).ToString();
            // With one page, Next points to page 1. Otherwise it points to PageIndex + 2, so
            // PageIndex 0 gives "2".
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // The double negation means only header and data rows get the hover handlers.
            if (!((e.Row.RowType != DataControlRowType.Header) && (e.Row.RowType != DataControlRowType.DataRow)))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        private string CheckCbxDel()
        {
            // Starting from "0" keeps the IN list from being empty. With no box checked the result
            // is "0", and with ids 5 and 8 checked it is "0,5,8".
            string Str = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)gvr.FindControl("CheckSelect");
                Label labid = (Label)gvr.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (Str == "")
                    {
                        Str = labid.Text.ToString();
                    }
                    else
                    {
                        Str = Str + "," + labid.Text.ToString();
                    }
                }
            }
            return Str;
        }
        private string CheckCbxUpdate()
        {
            // Starting empty means nothing checked yields "". One checked id 7 yields "7", and two
            // yield "7,9". The result is passed to the edit page as its id.
            string Str = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)gvr.FindControl("CheckSelect");
                Label labid = (Label)gvr.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (Str == "")
                    {
                        Str = labid.Text.ToString();
                    }
                    else
                    {
                        Str = Str + "," + labid.Text.ToString();
                    }
                }
            }
            return Str;
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {

            string sortway = " ";
            // One ViewState value shared by all columns flips on each sort. The first click sorts
            // " desc", the next ascending, and so on, even when the column changes.
            if (((ViewState["SortDirection"] == null) || (ViewState["SortDirection"].ToString().CompareTo("") == 0)))
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";

            // e.SortExpression comes from the grid's column definitions.
            sortway = " order by " + e.SortExpression + ViewState["SortDirection"];
            this.DataBindToGridview(sortway);
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number, so "3" sets PageIndex 2. Any exception,
                // such as a non-numeric CommandName, ends in the alert instead.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                // Paging rebinds with "order by id asc", so any column sort is dropped.
                this.DataBindToGridview("order by id asc");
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
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    // "0" and numbers above PageCount are rejected here. Text such as "-2" passes
                    // this test but fails the range check below, so PageIndex stays unchanged.
                    // Non-numeric text makes Convert.ToInt32 throw, which leads to the catch
                    // block.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            int newPageIndex = (int.Parse(GoPage.Text.Trim()) - 1);
                            if (((newPageIndex >= 0) && (newPageIndex < GridView1.PageCount)))
                            {
                                GridView1.PageIndex = newPageIndex;

                            }
                        }
                    }
                }
                // Every path that does not throw rebinds, including after an alert.
                this.DataBindToGridview("order by id asc");
            }
            catch
            {
                // The grid is rebound before the alert so the page still shows its rows.
                this.DataBindToGridview("order by id asc");
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }
        protected void DelData_Click(object sender, EventArgs e)
        {

            string CheckBoxDel = CheckCbxDel();
            // Rows are only flagged IfDel='1', so they drop out of the list's ifdel=0 filter
            // without being removed.
            string strtisql = @" update qp_crm_DataFile set IfDel='1' where  ID in (" + CheckBoxDel + ")";
            List.ExeSql(strtisql);
            // The log uses the FileName stored on the first load.
            List.InsertLog("删除" + ViewState["FileName"] + "", "数据字典");
            this.DataBindToGridview("order by id asc");
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            // The type is passed on so the add page works on the same entries.
            Response.Redirect("DataFile_add.aspx?type=" + Request.QueryString["type"].ToString() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("DataFile_update.aspx?id=" + CheckCbxUpdate() + "&type=" + Request.QueryString["type"].ToString() + "");
        }

    }
}
