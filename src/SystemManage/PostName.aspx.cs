/*
 * Code-behind for a list page of post names, backed by the qp_crm_PostName table. On first load it
 * checks the session, wires client-side script onto the buttons, binds the grid and applies
 * per-button permissions. Later postbacks (search, sort, paging, page jump, delete) each rebuild
 * the grid through DataBindToGridview. They pass it the name filter from CreateMidSql and the sort
 * clause kept in the SortText hidden field, so the filter and sort carry across requests. Add,
 * show and update go to separate pages by redirect.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient; 
using ixvetro.Public;

namespace mivetia.SystemManage
{
    public class PostName : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Name;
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

        /// <summary>
        /// Shared helper instance used for every query, row count, permission check and log write
        /// on this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #region 搜索语句
        //搜索语句
        public string CreateMidSql()
        {
            string strSearch = "";
            if (this.Name.Text != "")
            {
                strSearch=strSearch+ " and Name like '%" + List.GetFormatStr(this.Name.Text) + "%'";
            }
            return strSearch;
        }
        #endregion

        #region 初始化调用GridView数据内容
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Response.End stops the request here, so nothing below runs for a request with no
            // username in session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Setup and the first bind run only on the initial GET; on postbacks each event
                // handler rebinds the grid itself.
                if (!IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql()); //调用自定义方法绑定数据
                    Bindquanxian();
                }
            }
        }
        #endregion

        #region 权限方法
        /// <summary>
        /// Each permission code is paired with one control and passed to QuanXianVis together with
        /// the session permission string. Session["perstr"] must be set, or ToString throws.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData,"llll4b",Session["perstr"].ToString());//添加
            List.QuanXianVis(GridView1, "llll4c", Session["perstr"].ToString());//查看
            List.QuanXianVis(UpdateData, "llll4d", Session["perstr"].ToString());//修改
            List.QuanXianVis(DelData, "llll4e", Session["perstr"].ToString());//删除
        }
        #endregion

        #region 绑定属性
        public void BindAttribute()
        {
            // Pressing Enter in the name box clicks the search button and returns false, so the
            // browser does not submit the form a second way.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";//回车键代替查询按钮
            SearchData.Attributes["onclick"] = "javascript:return showwait();";//查询
            AddData.Attributes["onclick"] = "javascript:return showwait();";//添加
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";//修改按钮
            DelData.Attributes["onclick"] = "javascript:return delcheck();";//删除按钮
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";//翻页绑定事件
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";//翻页绑定事件
            btnNext.Attributes["onclick"] = "javascript:return showwait();";//翻页绑定事件
            btnLast.Attributes["onclick"] = "javascript:return showwait();";//翻页绑定事件
            Button1.Attributes["onclick"] = "javascript:return chkyema();";//跳转绑定事件
        }
        #endregion

        #region 绑定资料
        /// <summary>
        /// Sqlsort must be empty or match " order by &lt;column&gt;[ desc]", with word characters
        /// and dots only. Anything else, including null, is replaced by "" so the query runs
        /// unsorted. For example, " order by Name desc" passes unchanged.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^( order by [\w\.]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            string sql = "select * from qp_crm_PostName where 1=1";
            string sqlcount = "select count(id) from qp_crm_PostName where 1=1";
            // The same filter goes to both the data query and the count query, so the record count
            // label agrees with the rows shown. Only the data query gets the sort clause.
            string strsqlexec = sql + SqlCreate;
            string strsqlcount = sqlcount + SqlCreate;
            string strsql;
            strsql = "" + strsqlexec + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strsql);
            GridView1.DataBind();
            string strsqlCount;
            strsqlCount = strsqlcount;
            CountsLabel.Text = "" + List.GetCount(strsqlCount) + "";//总记录数
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount); //总页数
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1); //当前页数
            // Pager CommandNames are 1-based page numbers, which PagerButtonClick converts back by
            // subtracting one. On page 3 of 5 (PageIndex 2), prev becomes "2" and next "4". On the
            // first page, prev stays "1".
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion

        #region 判断鼠标事件
        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            // Only header and data rows get the hover handlers; footer and pager rows are left
            // alone.
            if ((e.Row.RowType == DataControlRowType.Header) || ((e.Row.RowType == DataControlRowType.DataRow)))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion

        #region 多选框CheckBox触发事件
        /// <summary>
        /// Builds a comma list of the LabVisible values from checked rows, used as an IN list when
        /// deleting. strReturn starts as "0", so the empty-string branch never runs and the list
        /// always begins with 0. With rows 5 and 9 checked it returns "0,5,9"; with none checked it
        /// returns "0".
        /// </summary>
        private string CheckCbxDel()
        {
            string strReturn = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cSelect = (CheckBox)gr.FindControl("CheckSelect");
                Label LabVisible = (Label)gr.FindControl("LabVisible");
                if (cSelect.Checked == true)
                {
                    if (strReturn == "")
                    {
                        strReturn = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strReturn = strReturn + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Same walk as the delete list, but collects LabNameVisible texts with no leading entry;
        /// it returns an empty string when nothing is checked. The result is used only for the log
        /// message.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string strReturn = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cSelect = (CheckBox)gr.FindControl("CheckSelect");
                Label LabVisible = (Label)gr.FindControl("LabNameVisible");
                if (cSelect.Checked == true)
                {
                    if (strReturn == "")
                    {
                        strReturn = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strReturn = strReturn + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Comma list of the checked rows' LabVisible values, placed in the id query string. Two
        /// checked rows give something like "3,7"; none gives an empty id.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string strReturn = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cSelect = (CheckBox)gr.FindControl("CheckSelect");
                Label LabVisible = (Label)gr.FindControl("LabVisible");
                if (cSelect.Checked == true)
                {
                    if (strReturn == "")
                    {
                        strReturn = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strReturn = strReturn + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strReturn;
        }
        #endregion

        #region 列表页显示
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string orderstr = "";
            // The direction toggles on every sort click, whatever the column: the first click
            // sorts descending, the next ascending, and so on.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            orderstr = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(orderstr, CreateMidSql());
            // The clause is stored in the hidden field so that later paging and searching keep
            // this order. DataBindToGridview checks it against its pattern again on each use.
            SortText.Value = orderstr;
        }
        #endregion

        #region 分页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds the 1-based target page set in DataBindToGridview. A
                // conversion or binding exception falls through to the alert.
                this.GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion

        #region 跳转
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Empty input and "0" are rejected with an alert, as is a number larger than the
                // page count. Non-numeric text makes Convert.ToInt32 throw, which lands in the
                // catch. A negative entry such as "-1" passes these checks, but i becomes -2, so
                // the range test below leaves the page unchanged.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                    if (GoPage.Text.Trim() != "")
                    {
                        int i = int.Parse(GoPage.Text.Trim()) - 1;
                        if (i >= 0 && i < GridView1.PageCount)
                        {
                            GridView1.PageIndex = i;
                        }
                    }
                // This rebind runs after the alert branches as well, so the grid is redrawn in
                // every case that does not throw.
                DataBindToGridview(SortText.Value, CreateMidSql());

            }
            catch
            {
                // The grid is rebound here too, so an invalid entry still leaves the list on
                // screen beneath the alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion

        #region 查询
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        #endregion

        #region 删除资料
        protected void DelData_Click(object sender, EventArgs e)
        {
            String result1 = CheckCbxDel();
            // If any user row still references one of the checked posts, the delete is refused and
            // no rows are removed.
            string sql3 = "select * from qp_crm_username  where   PostId in (" + result1 + ")";
            SqlDataReader dr = List.GetList(sql3);
            if (dr != null && dr.Read())
            {
                Response.Write("<script language=javascript>alert('删除失败，其中存在正在使用的职位，请在用户管理中查看！');</script>");
            }
            else
            {
                if (dr != null)
                {
                    dr.Close();
                }
                string Strsql;
                string t;
                // Deletes every checked ID in one statement, using the same list that was checked
                // against the user table.
                Strsql = "  Delete from qp_crm_PostName  where ID in (" + result1 + ")";
                List.ExeSql(Strsql);
                //写日志
                t = "删除职位[" + CheckCbxNameDel() + "]";
                List.InsertLog(t, "职位管理");//保存log信息
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        #endregion

        #region 添加资料,显示,修改
        protected void AddData_Click(object sender, EventArgs e)
        {
            // Add, show and update are separate pages; this page only passes the selected IDs
            // along in the query string.
            Response.Redirect("PostName_add.aspx");
        }
        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("PostName_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("PostName_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        #endregion

        #region 刷新
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, so the search text, sort and page
            // index reset to their defaults.
            Response.Redirect("PostName.aspx");
        }
        #endregion

    }
}
