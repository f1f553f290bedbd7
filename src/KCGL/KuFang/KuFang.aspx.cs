/*
 * Lists the non-deleted rows of qp_crm_KuFang in a paged GridView and routes the add, update and
 * delete actions from it. Page_Load rejects requests that have no Session["username"]. On the
 * first request it wires the client checks, binds the grid sorted by id and applies permission
 * checks to the edit buttons. Every later action (paging, sorting, jumping to a page, soft
 * deletion) ends by calling DataBindToGridview, which rebinds the grid and recomputes the page
 * labels and the target page numbers held in the pager buttons' CommandName. Selected rows are
 * read back through the CheckSelect checkbox and LabVisible label in each grid row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.KCGL.KuFang
{
    public partial class KuFang : System.Web.UI.Page
    {
        /// <summary>
        /// Shared data-access helper used for every query, count, permission check and log entry on
        /// this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the response so nothing more is rendered after the timeout script sends the
                // parent frame back to the login page.
                Response.End();
            }
            else
            {
                // Setup runs only on the first request; postbacks change the grid only through the
                // event handlers below.
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview("order by id asc");
                    Bindquanxian();
                }
            }
        }

        public void Bindquanxian()
        {
            // The same permission code "ffff8" is checked for all three edit buttons against
            // Session["perstr"], which main.aspx.cs fills from the user's ResponQx column. That
            // session value must be present or ToString throws.
            List.QuanXianVis(AddData, "ffff8", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "ffff8", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "ffff8", Session["perstr"].ToString());
           
        }

        public void BindAttribute()
        {
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            //翻页
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // Button1 is the go-to-page button; its client function chkyema runs before
            // Button1_Click1 posts back.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";


        }
        //数据显示
        public void DataBindToGridview(string Sqlsort)
        {
            string pagecount = "select count(id) from  qp_crm_KuFang where Ifdel=0";
            // Sqlsort is appended verbatim after the Ifdel=0 filter, so callers pass a whole
            // clause such as "order by id asc" or " order by Name desc".
            string strsql = "select * from qp_crm_KuFang where Ifdel=0 " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strsql);
            GridView1.DataBind();
            //下面是分页显示
            CountsLabel.Text = "" + List.GetCount(pagecount) + "";
            //获取总页数
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            //获取当前页数
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // The pager CommandName values are 1-based page numbers read by PagerButtonClick. They
            // are set after DataBind so PageCount reflects the newly bound data.
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // Example: on page 3 of 5 (PageIndex 2), prev gets "2", next "4" and last "5". On the
            // first page prev stays "1", and with a single page next is pinned to "1".
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows share the hover handlers through the stacked case labels;
            // footer and pager rows get none.
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    {
                        e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                        e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                        break;
                    }
            }
        }

        #region 得到GridView选择的值
        /// <summary>
        /// 得到CheckBox的值
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            //声明一个变量用来保存被选中的值
            string strCheck = "0";
            // strCheck starts as "0" rather than empty, so the empty-string branch never runs and
            // every checked id is appended after a leading 0. Checking ids 5 and 7 yields "0,5,7",
            // and checking nothing yields "0", so the delete's IN list is never empty.
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {//遍历模板列每行数据
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gvr.FindControl("CheckSelect");
                Label lb = (Label)gvr.FindControl("LabVisible");

                if (cb.Checked == true)
                {
                    if (strCheck == "")
                    {//如果变量为空，直接赋值
                        strCheck = lb.Text.ToString();
                    }
                    else
                    {//在原变量后面追加新的值
                        strCheck += "," + lb.Text.ToString();
                    }
                }
            }
            return strCheck;
        }
        /// <summary>
        /// 得到CheckBox的值
        /// </summary>
        /// <returns></returns>
        private string CheckCbxUpdate()
        {
            //声明一个变量用来保存被选中的值
            string strCheck = string.Empty;
            // Unlike CheckCbxDel this starts empty, so one checked row yields just its id and two
            // yield "5,7". With nothing checked it yields an empty string, which UpdateData_Click
            // passes on as is.
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {//遍历模板列每行数据
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gvr.FindControl("CheckSelect");
                Label lb = (Label)gvr.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (strCheck == "")
                    {//如果变量为空，直接赋值
                        strCheck = lb.Text.ToString();
                    }
                    else
                    {//在原变量后面追加新的值
                        strCheck += "," + lb.Text.ToString();
                    }
                }
            }
            return strCheck;
        }
        #endregion


        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortstr = "";
            // Only expressions equal to some column's SortExpression are accepted; anything else
            // leaves the grid as it is without rebinding.
            if (!IsColumnSortExpression(e.SortExpression))
            {
                return;
            }
            // The direction in ViewState alternates on each sort click, whichever column is
            // clicked: the first click sorts descending, the next ascending, and so on.
            if ((ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                ViewState["SortDirection"] = " desc";
            }

            else ViewState["SortDirection"] = "";
            // Example: sorting on Name twice gives " order by Name desc" and then " order by
            // Name".
            sortstr = " order by " + e.SortExpression + (ViewState["SortDirection"]);


            DataBindToGridview(sortstr);
        }

        private bool IsColumnSortExpression(string sortExpression)
        {
            if (string.IsNullOrEmpty(sortExpression))
            {
                return false;
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                // Ordinal comparison, so the match is case-sensitive.
                if (string.Equals(field.SortExpression, sortExpression, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }
        //翻页  ================================================================================

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds the 1-based page set by DataBindToGridview, and subtracting 1
                // gives the zero-based PageIndex. Paging always rebinds in id ascending order,
                // dropping any column sort.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview("order by id asc");
            }
            catch
            {
                // Any failure while converting or applying the page number ends here with an alert
                // instead of an error page.
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int pageIndex;
                // The checks run in order: empty text, then the literal "0" or a number above
                // PageCount, then a range check on the parsed value. Text such as "00" or "-3"
                // passes the first two tests but gives an index of -1 or -4, which the range check
                // ignores, so the page stays as it was.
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
                    pageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                    if (pageIndex >= 0 && pageIndex < GridView1.PageCount)
                    {
                        GridView1.PageIndex = pageIndex;
                    }
                }
                // Rebinds whether or not an alert was written, so the grid is always shown.
                DataBindToGridview("order by id asc");
            }
            catch
            {
                // Non-numeric text throws in Convert.ToInt32 and lands here; the grid is rebound
                // on its current page before the alert.
                DataBindToGridview("order by id asc");
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string id = CheckCbxDel();
            // Deletion is soft: IfDel is set to '1', and the listing query's Ifdel=0 filter hides
            // those rows afterwards. The leading 0 from CheckCbxDel keeps the IN list well formed
            // when nothing is checked.
            string sql = " update qp_crm_KuFang set IfDel='1' where  ID in (" + id + ")";
            List.ExeSql(sql);

            // One log entry is written per click, however many rows were marked.
            List.InsertLog("删除仓库设置", "仓库设置");
            DataBindToGridview("order by id asc");


        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("KuFang_add.aspx");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The comma-joined ids from CheckCbxUpdate go unchanged into the query string, so
            // several checked rows produce a value such as "5,7".
            Response.Redirect("KuFang_update.aspx?id=" + CheckCbxUpdate() + "");
        }


    }
}
