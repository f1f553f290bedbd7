/*
 * Lists complaint records joined with their category row and a non-deleted customer, narrowed by
 * the search controls, and handles sorting, paging, deletion and navigation to the add, show and
 * update pages. CreateMidSql turns the filter controls into a suffix of AND conditions, and each
 * rebind appends it to both the row query and the count query, so the grid and the total use the
 * same filter. The current sort clause is kept in the hidden SortText field and the toggle
 * direction in ViewState, and the search, sort, paging and delete handlers rebind with both.
 * DataBindToGridview also writes 1-based page numbers into the pager buttons' CommandName, which
 * PagerButtonClick turns back into a PageIndex.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.KHFW.TouSu
{
    public partial class TouSu : System.Web.UI.Page
    {
        /// <summary>
        /// Data helper used for every query, count, delete and log call on this page; the dropdown
        /// binder below wraps it.
        /// </summary>
        Db List = new Db();
        /// <summary>
        /// Created in Page_Load on every request, before the session check, so it is null until
        /// Page_Load starts.
        /// </summary>
        BindDrowDownList list = null;   
        /// <summary>
        /// Builds a string of " and ..." conditions, starting empty, so it can be appended directly
        /// after "where C.IfDel=0". With no filter set it returns "" and the query is unfiltered.
        /// Text values go through List.GetFormatStr before being quoted.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (Zhuti.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (KhId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            // The date filter applies only when both ends are chosen; a single date is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string StartStr = Starttime.Text.Replace("'", "''");
                string EndStr = Endtime.Text.Replace("'", "''");
                // Matches rows inside the range or on the same calendar day as either end. The
                // datediff(dd,...)=0 terms keep a complaint logged during the end day, which
                // between alone excludes when Shijian holds a time later than the end value's
                // midnight.
                SqlCreate = SqlCreate + " and ((Shijian between '" + StartStr + "'and  '" + EndStr + "') or datediff(dd,Shijian,'" + StartStr + "')=0 or datediff(dd,Shijian,'" + EndStr + "')=0)";
            }
            if (Jiedai.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Jiedai like '%" + List.GetFormatStr(Jiedai.Text) + "%'";
            }
            if (Fenlei.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.Fenlei = '" + List.GetFormatStr(Fenlei.SelectedValue) + "'";
            }
            return SqlCreate;
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // A null Session["username"] means no logged-in session; the script alerts and sends
            // the parent window to the main page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the response, and return also ends the method so nothing
                // below touches the session.
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindAttribute();
                // On first load SortText is empty, so SafeSort adds no order by and the rows come
                // back unsorted.
                DataBindToGridview(SortText.Value, CreateMidSql());                
                // Reads Session["perstr"], so it has to run after the session check above.
                Bindquanxian();
                // Fills the category filter from data-file rows of type 21 not marked deleted,
                // with id as value and Name as text.
                string strSql = "select * from qp_crm_DataFile where type=21 and ifdel=0";
                list.Bind_DropDownList_kong(Fenlei, strSql, "id", "Name");
              
            }
        }
        /// <summary>
        /// 绑定权限
        /// </summary>
        public void Bindquanxian()
        {
            // Passes each action button with its own permission code and the session permission
            // string to List.QuanXianVis.
            List.QuanXianVis(AddData, "dddd3b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "dddd3d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "dddd3c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "dddd3e", Session["perstr"].ToString());
        }
        /// <summary>
        /// 客户端属性
        /// </summary>
        public void BindAttribute()
        {
            // readonly blocks typing into the customer name and date boxes in the browser; their
            // values still post back.
            KhName.Attributes.Add("readonly", "readonly"); 
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // Pressing Enter in the subject box clicks the search button and returns false so the
            // keypress submits nothing else.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";

            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // Button1 is the go-to-page button; returning false from its client check cancels the
            // postback to Button1_Click1.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// 校验排序语句
        /// </summary>
        private string SafeSort(string Sqlsort)
        {
            // Accepts only " order by " followed by one token of letters, digits, underscores,
            // dots or brackets, optionally " desc". For example " order by A.Shijian desc" passes,
            // while spaces, commas or extra clauses return "" and the query runs unsorted.
            if (Sqlsort == null || !System.Text.RegularExpressions.Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                return "";
            }
            return Sqlsort;
        }
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Inner joins drop complaints whose category or customer row is missing, and C.IfDel=0
            // hides complaints of deleted customers.
            string SqlText = "select A.Username,A.Realname,A.id,A.Zhuti,A.KhId,A.Jiedai,A.Shijian,A.Chengdu,A.Jieguo,A.JieshuSj,A.Fenlei,B.Name as FenleiName,C.ZhuJiJc as KhName from [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0";
            string strSql = SqlText + SqlCreate;
            // The sort clause goes after the filter so it ends the statement.
            string strNewSql = "" + strSql + " " + SafeSort(Sqlsort) + "";            
            GridView1.DataSource = List.GetGrid_Pages_not(strNewSql);
            GridView1.DataBind();

            // Same joins and where clause as the row query without sorting, so CountsLabel shows
            // how many rows the filter matches.
            string SqlCount = "select count(A.id) from  [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0";
            string countsql = SqlCount + SqlCreate;            
            CountsLabel.Text = "" + List.GetCount(countsql) + "";

            // Read after DataBind so both values reflect the data just bound.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            //首先设置主要按钮   


            /*首页、上一页的CommandName 都设为 1  
             *如果是第一页，则上一也的CommandName 设为 1   
             *否则, 就设为当前页值 GridView1.PageIndex
             */


            btnFirst.CommandName = "1";
            // CommandName values are 1-based page numbers. With PageIndex 2 (the third page) Prev
            // gets "2", which PagerButtonClick turns back into index 1; on the first page Prev
            // stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();

            /*下一页、末页的CommandName 都设为 GridView1.PageCount
             * 如果使用了GridView控件，则总页数的值只能在此时获得
             * 如果该GridView总页数为1，说明只有一页，则此时的CommandName 应设为 GridView1.PageCount
             * 否则，就是都等于当前的页值 GridView1.PageIndex+2                
             */
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : ((GridView1.PageIndex) + 2).ToString();
            // Next is PageIndex+2 unless there is only one page, so on index 2 Next becomes "4",
            // i.e. index 3; Last carries the page count.
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover handlers go on header and data rows only; footer and pager rows get none.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// 获取选中记录的ID
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Starts at "0", so the result is never empty: no checked rows give "0", and checked
            // ids 12 and 15 give "0,12,15", keeping the delete's IN list well-formed.
            string CbxName = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Gr = GridView1.Rows[i];
                CheckBox CbxTemp = (CheckBox)Gr.FindControl("CheckSelect");
                Label LbTemp = (Label)Gr.FindControl("LabVisible");
                if (CbxTemp.Checked)
                {
                    if (CbxName == "")
                    {
                        CbxName = LbTemp.Text.ToString();
                    }
                    else
                    {
                        CbxName = CbxName + "," + LbTemp.Text.ToString();
                    }
                }
            }
            return CbxName;
        }
        /// <summary>
        /// 获取选中记录的名称
        /// </summary>
        /// <returns></returns>
        private string CheckCbxNameDel()
        {
            // Same walk over the grid but reads the LabNameVisible label and starts empty, so no
            // selection yields "" and two checked rows yield their names joined by a comma.
            string CbxName = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Gr = GridView1.Rows[i];
                CheckBox CbxTemp = (CheckBox)Gr.FindControl("CheckSelect");
                Label LbTemp = (Label)Gr.FindControl("LabNameVisible");
                if (CbxTemp.Checked)
                {
                    if (CbxName == "")
                    {
                        CbxName = LbTemp.Text.ToString();
                    }
                    else
                    {
                        CbxName = CbxName + "," + LbTemp.Text.ToString();
                    }
                }
            }
            return CbxName;
        }
        /// <summary>
        /// 获取选中记录的ID
        /// </summary>
        /// <returns></returns>
        private string CheckCbxUpdate()
        {
            // Starts empty, so no selection returns "" and several checked rows a comma-joined id
            // list; the show and update redirects pass that string unchanged as id.
            string CbxName = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Gr = GridView1.Rows[i];
                CheckBox CbxTemp = (CheckBox)Gr.FindControl("CheckSelect");
                Label LbTemp = (Label)Gr.FindControl("LabVisible");
                if (CbxTemp.Checked)
                {
                    if (CbxName == "")
                    {
                        CbxName = LbTemp.Text.ToString();
                    }
                    else
                    {
                        CbxName = CbxName + "," + LbTemp.Text.ToString();
                    }
                }
            }
            return CbxName;
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            //SortDirection为空时设为降序，否则设为升序
            string strSort = "";
            // The first sort click, or one after an ascending sort, switches to " desc" and the
            // next one back to "". The direction is shared by all columns, so clicking a new
            // column continues the toggle rather than restarting it.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
                ViewState["SortDirection"] = " desc";
            else
                ViewState["SortDirection"] = "";//用来判断升序或者降序。
            // For example SortExpression "Shijian" on a first click gives " order by Shijian
            // desc", which passes SafeSort.
            strSort = " order by " + e.SortExpression + ViewState["SortDirection"];

            DataBindToGridview(strSort, CreateMidSql());
            // Stored so that later paging, search and delete postbacks rebind with the same order.
            SortText.Value = strSort;
        }

        /// <summary>
        /// 转页按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Turns the clicked button's 1-based CommandName back into a 0-based PageIndex; a
                // non-numeric value throws and falls to the catch.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Any exception from setting the page or rebinding ends here with an alert and no
                // rebind.
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

        }
        /// <summary>
        /// 页面间的跳转
        /// </summary>
        /// /// <param name="sender"></param>
        /// /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // An empty box alerts but still falls through to the rebind below.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > this.GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    // The text is already known to be non-empty here. Input such as "-3" parses to
                    // index -4, which the range check rejects, so the page stays where it was.
                    if (GoPage.Text.Trim() != "")
                    {
                        int index = Int32.Parse(GoPage.Text.Trim()) - 1;
                        if (index >= 0 && index < this.GridView1.PageCount)
                        {
                            this.GridView1.PageIndex = index;
                        }
                    }
                }
                // Rebinds on every path through the try, so after an alert the grid shows the
                // unchanged page.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Reached when the text is not a number, e.g. "abc" makes Convert.ToInt32 throw
                // FormatException; the grid is rebound before the alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        #region 搜索部分事件

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Rebinds with the current filter controls and the stored sort, leaving PageIndex as
            // it was.
            DataBindToGridview(SortText.Value,CreateMidSql());
        }
        #endregion

        #region 增删改查操作事件

        /// <summary>
        /// 删除操作
        /// </summary>
        
        
        protected void DelData_Click(object sender, EventArgs e)
        {
            string CbxVal = CheckCbxDel();
            // With no selection CbxVal is "0", giving "where ID in (0)".
            string Del = "  Delete from qp_crm_TouSu  where ID in (" + CbxVal + ")";
            List.ExeSql(Del);
            // The log entry is written after the delete call whatever number of rows it removed.
            List.InsertLog("删除投诉处理", "投诉处理");
            DataBindToGridview(SortText.Value,CreateMidSql());
        }
        /// <summary>
        /// 新增操作
        /// </summary> 

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("TouSu_add.aspx");
        }
        /// <summary>
        /// 查看操作
        /// </summary>     


        protected void ShowData_Click(object sender, EventArgs e)
        {
            string CbxVal = CheckCbxUpdate();
            // CbxVal may be empty or hold several ids; the updatecheck client script runs before
            // this postback.
            Response.Redirect("TouSu_show.aspx?id=" + CbxVal + "");
        }
        /// <summary>
        /// 修改操作
        /// </summary> 

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            string CbxVal = CheckCbxUpdate();
            Response.Redirect("TouSu_update.aspx?id=" + CbxVal + "");
        }

        /// <summary>
        /// 重置操作
        /// </summary>
        
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself drops view state, clearing filters, sort direction
            // and page index.
            Response.Redirect("TouSu.aspx");
        }
        #endregion
    }
}
