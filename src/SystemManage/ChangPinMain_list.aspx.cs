/*
 * Lists the products of one category, chosen by the typeid query value, in a GridView, and lets
 * the user filter, sort, page, soft-delete and open the add or update pages for them, as well as
 * add, edit or delete categories. On first load Page_Load shows the category name, wires
 * client-side handlers and permission visibility, and then binds the grid. Every later action
 * rebinds through DataBindToGridview, using the sort clause held in ViewState["SortOrder"] and a
 * filter that CreateMidSql rebuilds from the search boxes. The pager LinkButtons carry 1-based
 * page numbers in CommandName, which DataBindToGridview recomputes after each bind. Category
 * deletion walks the qp_crm_ChangPinLx tree through ParentNodesID.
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

namespace mivetia.SystemManage
{
    public partial class ChangPinMain_list : System.Web.UI.Page
    {
        /// <summary>
        /// List runs every query and command on this page; list wraps it and is rebuilt from it in
        /// Page_Load on each request.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        #region 页面检索条件以及增加检索条件所需
        /// <summary>
        /// Each non-empty search control appends one clause that starts with " and ", so the result
        /// is either empty or a chain of " and ..." clauses that can follow the fixed conditions in
        /// DataBindToGridview. Example: BianHao A1 and ZhuangTai 1 give " and BianHao like '%A1%'
        /// and ZhuangTai = '1'", with each value as returned by List.GetFormatStr.
        /// </summary>
        public string CreateMidSql()//多条件检索字符生成函数
        {
            string SqlMid = string.Empty;//定义中间检索组合字符

            if (BianHao.Text != "")
            {
                SqlMid = SqlMid + " and BianHao like '%" + List.GetFormatStr(BianHao.Text) + "%'";
            }
            if (Mingcheng.Text != "")
            {
                SqlMid = SqlMid + " and Mingcheng like '%" + List.GetFormatStr(Mingcheng.Text) + "%'";
            }
            if (Xinghao.Text != "")
            {
                SqlMid = SqlMid + " and Xinghao like '%" + List.GetFormatStr(Xinghao.Text) + "%'";
            }
            // Status is matched exactly, while the three text boxes use a substring like; an empty
            // selected value adds no status condition.
            if (ZhuangTai.SelectedValue != "")
            {
                SqlMid = SqlMid + " and ZhuangTai = '" + List.GetFormatStr(ZhuangTai.SelectedValue) + "'";
            }
            
            return SqlMid;
        }
        /// <summary>
        /// Returns the stored ORDER BY clause, or an empty string when none is stored; in that case
        /// the main query has no explicit ordering.
        /// </summary>
        private string CurrentSort()//当前排序语句
        {
            object sort = this.ViewState["SortOrder"];
            return sort == null ? string.Empty : sort.ToString();
        }
        #endregion
        #region 页面加载动作
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);//实例化类

            // Without a session user, a script alerts and moves the parent frame to the login
            // page. Response.End then stops the request, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！请重新登陆！');window.parent.location = '/Default.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // typeid "0" means all categories and skips the name lookup. The typeid query
                // value must be present, because ToString on a missing value throws.
                if (Request.QueryString["typeid"].ToString() == "0")
                {
                    Leibie.Text = "全部分类";
                }
                else
                {
                    // Looks up the category name by id. When no row matches, the label asks the
                    // user to pick a category from the left menu instead.
                    string SqlStr = "select * from qp_crm_ChangPinLx where id='" + List.GetFormatStr(Request.QueryString["typeid"]) + "'";
                    SqlDataReader SdrTemp = List.GetList(SqlStr);
                    if (SdrTemp.Read())
                    {
                        Leibie.Text = SdrTemp["Name"].ToString();
                    }
                    else
                    {
                        Leibie.Text = "请点击左边的分类菜单";
                    }
                    SdrTemp.Close();
                }
                BindAttribute();
                Bindquanxian();
                // Seeds the stored sort from the hidden SortText field before the first bind, so
                // CurrentSort can return it on the next line.
                this.ViewState["SortOrder"] = SortText.Value;
                DataBindToGridview(CurrentSort(), CreateMidSql());
            }
        }
        /// <summary>
        /// Each command control, including the grid, goes to List.QuanXianVis with the same code
        /// "llll6" and the session's perstr, and that call decides its visibility.
        /// Session["perstr"] must be set, or ToString throws.
        /// </summary>
        public void Bindquanxian()//判断权限绑定命令控件是否可见
        {
            List.QuanXianVis(GridView1, "llll6", Session["perstr"].ToString());
            List.QuanXianVis(AddData, "llll6", Session["perstr"].ToString());
            List.QuanXianVis(Button3, "llll6", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "llll6", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "llll6", Session["perstr"].ToString());
            List.QuanXianVis(Button4, "llll6", Session["perstr"].ToString());
            List.QuanXianVis(Button5, "llll6", Session["perstr"].ToString());
        }
        /// <summary>
        /// The update, delete and category-delete buttons run client check functions first; a false
        /// result cancels the postback. Pressing Enter in any of the three search boxes clicks
        /// SearchData and returns false, so the form is not submitted some other way.
        /// </summary>
        public void BindAttribute()
        {
            Button4.Attributes["onclick"] = "javascript:return del();";
            BianHao.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            Mingcheng.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            Xinghao.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion
        #region 数据信息
        /// <summary>
        /// Selects the non-deleted products (ifdel '0') of the current typeid, joined to their
        /// category name. It then appends SqlCreate and Sqlsort, so SqlCreate must be empty or
        /// start with " and ", and Sqlsort must be empty or an ORDER BY clause. After binding, it
        /// fills the labels and resets the pager CommandNames.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            string SqlStr, SqlStr2;
            SqlStr = "select A.id,A.Xinghao,A.Guige,A.BianHao,A.TuPian,A.Mingcheng,A.Xinghao,A.typeid,A.Danwei,A.Jiage,A.ZhuangTai, B.[Name] as CLeixing from [qp_crm_ChangPin] as [A] inner join [qp_crm_ChangPinLx] as [B] on [A].[typeid] = [B].[Id]  where typeid='" + List.GetFormatStr(Request.QueryString["typeid"].ToString()) + "' and A.ifdel='0'  " + SqlCreate + " " + Sqlsort + "";//定义主SQL语句
            SqlStr2 = SqlStr;
            this.GridView1.DataSource = List.GetGrid_Pages_not(SqlStr2);
            this.GridView1.DataBind();
            // Rows.Count counts the rows rendered for the current page, not every matching
            // product.
            CountsLabel.Text = System.Convert.ToString(this.GridView1.Rows.Count);//页面显示数量
            AllPageLabel.Text = System.Convert.ToString(this.GridView1.PageCount);//显示总页数
            CurrentlyPageLabel.Text = System.Convert.ToString(this.GridView1.PageIndex + 1);//显示当前页数
            btnFirst.CommandName = "1";
            // PageIndex is 0-based and CommandName is 1-based, so the previous page's number
            // equals the current PageIndex. On the first page the value stays 1. Example:
            // PageIndex 2 (page 3) gives "2".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : this.GridView1.PageIndex.ToString();
            // The next page's number is PageIndex + 2, and a single page gives 1. The value is not
            // clamped: PageIndex 2 of 3 pages gives "4".
            btnNext.CommandName = GridView1.PageCount == 1 ? this.GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        /// <summary>
        /// Adds hover colouring to data rows and to the empty-data row through the client functions
        /// setMouseOverColor and setMouseOutColor; header and footer rows keep no handlers.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.EmptyDataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Joins the hidden LabVisible id of each checked row into a comma list for an IN clause.
        /// Because the list starts at "0" rather than empty, the first branch is not taken and the
        /// result always begins with "0". Checking ids 5 and 7 gives "0,5,7", and checking nothing
        /// gives "0". Every row must contain CheckSelect and LabVisible.
        /// </summary>
        private string CheckCbxDel()
        {
            string ReturnValue = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox Check = (CheckBox)Row.FindControl("CheckSelect");
                Label L1 = (Label)Row.FindControl("LabVisible");
                if (Check.Checked)
                {
                    if (ReturnValue == "")
                    {
                        ReturnValue = L1.Text.ToString();
                    }
                    else
                    {
                        ReturnValue = ReturnValue + "," + L1.Text.ToString();
                    }
                }
            }
            return ReturnValue;
        }
        /// <summary>
        /// Works like CheckCbxDel but starts empty: one checked row gives its id alone, rows 5 and
        /// 7 give "5,7", and none gives "".
        /// </summary>
        private string CheckCbxUpdate()
        {
            string ReturnValue = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox Check = (CheckBox)Row.FindControl("CheckSelect");
                Label L1 = (Label)Row.FindControl("LabVisible");
                if (Check.Checked)
                {
                    if (ReturnValue == "")
                    {
                        ReturnValue = L1.Text.ToString();
                    }
                    else
                    {
                        ReturnValue = ReturnValue + "," + L1.Text.ToString();
                    }
                }
            }
            return ReturnValue;
        }
        /// <summary>
        /// A single direction flag, shared by all columns, toggles on each click. With nothing
        /// stored it becomes "" (ascending), then " desc", then "" again. Example: clicking Jiage
        /// twice gives " order by Jiage" and then " order by Jiage desc", and a click on another
        /// column continues from the current flag.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string orderby = "";
            if (this.ViewState["SortDirection"] != null && this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";
            orderby = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(orderby, CreateMidSql());
            // Saves the clause in ViewState and in the hidden SortText field, so paging, searching
            // and deleting reuse it through CurrentSort.
            this.ViewState["SortOrder"] = orderby;
            SortText.Value = orderby;
        }
        /// <summary>
        /// Shared by the four pager buttons: CommandName minus one becomes PageIndex, and the grid
        /// rebinds with the stored sort and filter. Any exception in the conversion, the assignment
        /// or the rebind only produces the too-many-pages alert, and no rebind runs.
        /// </summary>
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                this.GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(CurrentSort(), CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

        }
        #endregion
        #region 按钮动作
        /// <summary>
        /// Empty text, "0" or a number above PageCount only alerts, and the grid is then rebound on
        /// its current page. A valid n sets PageIndex to n - 1; for example "3" with 5 pages gives
        /// PageIndex 2. A negative number passes the first check, but the Yema range check then
        /// drops it. Non-numeric text throws in ToInt32, and the catch rebinds and alerts.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            string Yema;
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > this.GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            Yema = (Int32.Parse(GoPage.Text.Trim()) - 1).ToString();
                            if (System.Convert.ToInt32(Yema) >= 0 && System.Convert.ToInt32(Yema) < this.GridView1.PageCount)
                            {
                                this.GridView1.PageIndex = System.Convert.ToInt32(Yema);
                            }
                        }
                    }
                }
                this.DataBindToGridview(CurrentSort(), CreateMidSql());
            }
            catch
            {
                this.DataBindToGridview(CurrentSort(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }
        /// <summary>
        /// Soft-deletes by setting ifdel to '1', and the ifdel='0' condition in DataBindToGridview
        /// then hides those rows. With nothing checked the list is just "0".
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string IDStr;
            IDStr = CheckCbxDel();
            string SqlStr = " update qp_crm_ChangPin set ifdel='1' where  ID in (" + IDStr + ")";
            List.ExeSql(SqlStr);
            DataBindToGridview(CurrentSort(), CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChangPinMain_list_add.aspx?typeid=" + Request.QueryString["typeid"] + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The id value is whatever CheckCbxUpdate returns: possibly empty, or several ids
            // joined by commas.
            Response.Redirect("ChangPinMain_list_update.aspx?id=" + CheckCbxUpdate() + "&typeid=" + Request.QueryString["typeid"] + "");
        }
        /// <summary>
        /// A redirect issues a fresh request carrying only typeid, so the search text, sort and
        /// page position held in page state are dropped.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChangPinMain_list.aspx?typeid=" + Request.QueryString["typeid"] + "");
        }
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CurrentSort(), CreateMidSql());
        }
        /// <summary>
        /// typeid "0" (all categories) only shows an alert; any other value opens the category add
        /// page with that typeid.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["typeid"] == "0")
            {
                Response.Write("<script language='javascript'>alert('请先选择左边的产品分类。增加的子分类会自动归类到选择的分类下！');</script>");
            }
            else
            {
                Response.Redirect("ChangPinLx_add.aspx?typeid=" + Request.QueryString["typeid"] + "");
            }
        }
        
        /// <summary>
        /// Deletes the node, then reads its direct children through ParentNodesID and deletes each
        /// one. When a child has children of its own, DelNode recurses on it, deleting it again by
        /// id and then walking its subtree, so every descendant is removed depth-first. Each reader
        /// stays open while the nested calls run.
        /// </summary>
        private void DelNode(string IDStr, string PID)
        {
            //生成删除点SQL
            string SearchSql = "  Delete from qp_crm_ChangPinLx  where id='" + List.GetFormatStr(IDStr) + "'";
            List.ExeSql(SearchSql);
            //查找所有需要删除点的子点SQL
            string SearchSql3 = "select * from qp_crm_ChangPinLx where (ParentNodesID='" + List.GetFormatStr(IDStr.ToString()) + "')  order by id asc";
            SqlDataReader SdrTemp3 = List.GetList(SearchSql3);
            while (SdrTemp3.Read())
            {
                //生成删除点SQL
                string SearchSql2 = "  Delete from qp_crm_ChangPinLx  where id='" + SdrTemp3["ID"].ToString() + "'";
                List.ExeSql(SearchSql2);

                // Only checks whether the child has any children; the recursive call handles that
                // child's whole subtree.
                string SearchSql4 = "select * from qp_crm_ChangPinLx where ParentNodesID=" + SdrTemp3["id"] + " ";
                SqlDataReader SdrTemp4 = List.GetList(SearchSql4);
                if (SdrTemp4.Read())
                {
                    string nodeid = SdrTemp3["ID"].ToString(); ;
                    string pnodeid = SdrTemp3["ParentNodesID"].ToString();
                    DelNode(nodeid, pnodeid);
                }
                SdrTemp4.Close();

            }
            SdrTemp3.Close();
        }
        /// <summary>
        /// typeid "0" only shows an alert. Otherwise the subtree rooted at typeid is removed, and a
        /// script confirms it, resets this frame to the all-categories view and reloads the
        /// nexthead frame with the left menu page.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["typeid"] == "0")
            {
                Response.Write("<script language='javascript'>alert('请先选择左边需要删除的产品分类！');</script>");
            }
            else
            {
                DelNode(Request.QueryString["typeid"], Request.QueryString["typeid"]);
                Response.Write("<script language=javascript>alert('提交成功！');window.location = 'ChangPinMain_list.aspx?typeid=0';window.parent.nexthead.location = 'ChangPinMain_left.aspx'</script>");
            }
        }
        /// <summary>
        /// typeid "0" only shows an alert; any other value opens the category edit page for it.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["typeid"] == "0")
            {
                Response.Write("<script language='javascript'>alert('请先选择左边需要修改的产品分类！');</script>");
            }
            else
            {
                Response.Redirect("ChangPinLx_update.aspx?typeid=" + Request.QueryString["typeid"] + "");
            }
        }
        #endregion
    }

}
