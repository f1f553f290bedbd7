/*
 * Lists sales-expense records, joined with their category and customer rows, for customers whose
 * Username equals the logged-in user, narrowed by the search controls, and shows the summed amount
 * of the filtered set beside the grid. CreateMidSql produces a suffix of AND conditions that the
 * sum, row and count queries all append after the same joins and user restriction. The sort clause
 * persists in the hidden SortText field and the direction in ViewState, and the pager buttons
 * carry 1-based page numbers in CommandName. Add, show and update redirect to sibling pages;
 * delete removes the checked ids and rebinds.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.KHGZ.FeiYong
{
    public partial class FeiYong : System.Web.UI.Page
    {
        /// <summary>
        /// Data helper shared by the sum, list, count, delete and log calls; the dropdown binder
        /// below wraps it.
        /// </summary>
        Db List = new Db();
        BindDrowDownList list = null;   
        /// <summary>
        /// Returns "" when no filter is set, otherwise conditions each starting with " and " so
        /// they follow "C.Username='...'" directly; every column is qualified with A. because the
        /// query joins three tables.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (KhId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            // Both dates are needed; with only one chosen the date filter is skipped.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string StartStr = Starttime.Text.Replace("'", "''");
                string EndStr = Endtime.Text.Replace("'", "''");
                // Matches rows between the two values or on the same day as either, so an expense
                // timed during the end day is still counted.
                SqlCreate = SqlCreate + " and ((A.Shijian between '" + StartStr + "'and  '" + EndStr + "') or datediff(dd,A.Shijian,'" + StartStr + "')=0 or datediff(dd,A.Shijian,'" + EndStr + "')=0)";
            }
            if (Leibie.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.Leibie = '" + List.GetFormatStr(Leibie.SelectedValue) + "'";
            }
            // Zhuangtai is not filled in Page_Load, so its items come from the page markup.
            if (Zhuangtai.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.Zhuangtai = '" + List.GetFormatStr(Zhuangtai.SelectedValue) + "'";
            }
            return SqlCreate;
        }        
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Must precede every query below, since each one embeds Session["username"].
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindAttribute();
                // Binds with an empty SortText on first load, so the rows come back unsorted.
                DataBindToGridview(SortText.Value, CreateMidSql());                
                Bindquanxian();
                // Fills the category filter from data-file rows of type 16 not marked deleted, id
                // as value and Name as text.
                string strSql = "select * from qp_crm_DataFile where type=16 and ifdel=0";
                list.Bind_DropDownList_kong(Leibie, strSql, "id", "Name");
              
            }
        }
        /// <summary>
        /// 绑定权限
        /// </summary>
        public void Bindquanxian()
        {
            // Each action button is passed with its own permission code and the session permission
            // string to List.QuanXianVis; it reads Session["perstr"] after the session check.
            List.QuanXianVis(AddData, "bbbb6b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "bbbb6d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "bbbb6c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "bbbb6e", Session["perstr"].ToString());
        }
        /// <summary>
        /// 客户端属性
        /// </summary>
        public void BindAttribute()
        {
            // Read-only in the browser, so the customer name and dates are not typed in directly
            // but still post back.
            KhName.Attributes.Add("readonly", "readonly"); 
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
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
        /// 校验排序语句
        /// </summary>
        private string SafeSort(string Sqlsort)
        {
            // Same pattern check as the complaint list: one column token and an optional " desc",
            // otherwise "" and no ordering.
            if (Sqlsort == null || !System.Text.RegularExpressions.Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                return "";
            }
            return Sqlsort;
        }
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Limits rows to customers owned by the session user, on top of the join and
            // deleted-customer conditions.
            string SqlText = "select A.*,B.Name as LeibieName,C.ZhuJiJc as KhName from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string strSql = SqlText + SqlCreate;
            // Sums A.jine over exactly the rows the grid query selects, without sorting, so the
            // total matches the filter shown.
            string allMon = "select sum(A.jine) as AllShuliang from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' " + SqlCreate + " ";
             
            System.Data.SqlClient.SqlDataReader Dr = List.GetList(allMon);
            // A null reader or no row leaves the total at "0.00".
            if (Dr != null && Dr.Read())
            {
                try
                {
                    // {0:N} formats with group separators and two decimals in the current culture,
                    // e.g. 1234.5 becomes "1,234.50" where the comma is the group separator.
                    AllMoney.Text = string.Format("{0:N}", Dr["AllShuliang"]);
                }
                catch
                {                    
                    // If formatting the column value throws, the total falls back to "0.00"
                    // instead of failing the bind.
                    AllMoney.Text = "0.00";
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            // Closed before the grid query runs, so the helper's next call does not share an open
            // reader.
            if (Dr != null)
            {
                Dr.Close();
            }            
            // The sort clause is appended last so it ends the statement.
            string strNewSql = "" + strSql + " " + SafeSort(Sqlsort) + "";            
            GridView1.DataSource = List.GetGrid_Pages_not(strNewSql);
            GridView1.DataBind();

            // Counts with the same joins, user restriction and filter as the row query, so
            // CountsLabel matches the grid's total rows.
            string SqlCount = "select count(A.id) from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string countsql = SqlCount + SqlCreate;            
            CountsLabel.Text = "" + List.GetCount(countsql) + "";

            // Read after DataBind so page count and index match the freshly bound data.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            //首先设置主要按钮   


            /*首页、上一页的CommandName 都设为 1  
             *如果是第一页，则上一也的CommandName 设为 1   
             *否则, 就设为当前页值 GridView1.PageIndex
             */


            btnFirst.CommandName = "1";
            // Page numbers here are 1-based: on index 0 Prev is "1", and on index 4 (fifth page)
            // Prev is "4", index 3.
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();

            /*下一页、末页的CommandName 都设为 GridView1.PageCount
             * 如果使用了GridView控件，则总页数的值只能在此时获得
             * 如果该GridView总页数为1，说明只有一页，则此时的CommandName 应设为 GridView1.PageCount
             * 否则，就是都等于当前的页值 GridView1.PageIndex+2                
             */
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : ((GridView1.PageIndex) + 2).ToString();
            // With one page Next is "1"; otherwise PageIndex+2, e.g. "6" on index 4. Last holds
            // the page count.
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover script.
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
            // Begins with "0", so unchecked grids give "0" and checked ids 3 and 8 give "0,3,8", a
            // valid IN list for the delete.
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
            // Collects LabNameVisible texts of checked rows, starting empty, so no selection
            // returns "".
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
            // Returns "" with nothing checked, one id for a single row, or a comma list for
            // several; the show and update redirects pass it as the id value unchanged.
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
            // Toggles between " desc" and "" (ascending) on each sort click, starting with
            // descending; the direction is not tied to the column clicked.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
                ViewState["SortDirection"] = " desc";
            else
                ViewState["SortDirection"] = "";//用来判断升序或者降序。
            // e.g. SortExpression "Jine" after an ascending sort gives " order by Jine desc".
            strSort = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(strSort, CreateMidSql());
            // Saved in the hidden field so later postbacks rebind with the same order.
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
                // Subtracts 1 from the button's page number to get PageIndex; a non-numeric
                // CommandName throws into the catch.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The catch alerts without rebinding.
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
                // Empty input alerts, then still reaches the rebind after the if chain.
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
                    // Always non-empty here; a negative entry such as "-2" gives index -3, which
                    // fails the range check, so PageIndex stays unchanged.
                    if (GoPage.Text.Trim() != "")
                    {
                        int index = Int32.Parse(GoPage.Text.Trim()) - 1;
                        if (index >= 0 && index < this.GridView1.PageCount)
                        {
                            this.GridView1.PageIndex = index;
                        }
                    }
                }
                // Rebinds on every path of the try, including after the two alerts.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Non-numeric input makes Convert.ToInt32 throw; the grid is rebound first, then
                // the alert is written.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        #region 搜索部分事件

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Rebinds with the current filters and the stored sort, keeping the current PageIndex.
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
            // With no rows checked the clause becomes "where ID in (0)".
            string Del = "  Delete from qp_crm_FeiYong  where ID in (" + CbxVal + ")";
            List.ExeSql(Del);
            // Logged after the delete call regardless of how many rows it removed.
            List.InsertLog("删除销售费用", "销售费用");
            DataBindToGridview(SortText.Value,CreateMidSql());
        }
        /// <summary>
        /// 新增操作
        /// </summary> 

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("FeiYong_add.aspx");
        }
        /// <summary>
        /// 查看操作
        /// </summary>     


        protected void ShowData_Click(object sender, EventArgs e)
        {
            string CbxVal = CheckCbxUpdate();
            // The id may be empty or a comma list; the updatecheck client script runs before this
            // postback.
            Response.Redirect("FeiYong_show.aspx?id=" + CbxVal + "");
        }
        /// <summary>
        /// 修改操作
        /// </summary> 

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            string CbxVal = CheckCbxUpdate();
            // Passes the same id string CheckCbxUpdate built.
            Response.Redirect("FeiYong_update.aspx?id=" + CbxVal + "");
        }

        /// <summary>
        /// 重置操作
        /// </summary>
        
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading the page with a redirect discards view state, so filters, sort and page
            // reset.
            Response.Redirect("FeiYong.aspx");
        }
        #endregion
    }
}
