/*
 * Lists the session user's quotes, each joined to its product and a non-deleted customer, with
 * filtering, column sorting, paging and bulk delete. Show and edit requests go to other pages with
 * the ticked ids. CreateMidSql turns the search boxes into AND clauses, which each rebind appends
 * to both the row query and the count query. The hidden SortText field carries the current ORDER
 * BY between postbacks, so paging, searching and deleting keep the chosen order.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using ixvetro.Public;

namespace mivetia.KHGZ.BaoJia
{
    public partial class BaoJia : System.Web.UI.Page
    {
        private Db List = new Db();
        BindDrowDownList list = null;
        #region 初始化设置
        /// <summary>
        /// Builds a filter suffix in which every clause starts with " and ", so it can follow the
        /// fixed WHERE in DataBindToGridview. Empty boxes add nothing. For example, if GetFormatStr
        /// leaves them unchanged, Zhuti "abc" and KhId "7" give " and A.Zhuti like '%abc%' and
        /// A.KhId = '7'".
        /// </summary>
        public string CreateMidSql()
        {
            string sqlty = string.Empty;
            if (Zhuti.Text != "")
            {
                sqlty = sqlty + " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (KhId.Text != "")
            {
                sqlty = sqlty + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            if (CpId.Text != "")
            {
                sqlty = sqlty + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            // The date filter applies only when both ends are filled; a single end is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = Starttime.Text.Replace("'", "''");
                string end = Endtime.Text.Replace("'", "''");
                // Quotes are doubled before splicing. The two datediff day checks add rows stamped
                // at any time on the start or end day. For example, a row late on the end day lies
                // past the between upper bound, which is midnight, but still matches.
                sqlty = sqlty + " and ((Shijian between '" + start + "'and  '" + end + "') or datediff(dd,Shijian,'" + start + "')=0 or datediff(dd,Shijian,'" + end + "')=0)";
            }
            return sqlty;
        }
        #endregion
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // These run once. After that, the grid is rebuilt only by the event handlers, each of
            // which passes SortText and a fresh CreateMidSql.
            if (!(Page.IsPostBack))
            {
                //绑定属性
                BindAttribute();
                //记录查询
                DataBindToGridview(SortText.Value, CreateMidSql());
                //绑定权限
                Bindquanxian();
            }
        }
        #endregion
        #region 权限绑定
        public void Bindquanxian()
        {
            // Each button has its own permission code checked against Session["perstr"]. The key
            // must exist, because it is read without a null check.
            List.QuanXianVis(AddData, "bbbb4b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "bbbb4d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "bbbb4c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "bbbb4e", Session["perstr"].ToString());
        }
        #endregion
        #region 绑定页面属性&验证
        //绑定页面属性&验证
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // Pressing Enter in the subject box clicks SearchData and returns false, so the
            // browser does not submit the form by itself.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // Show and edit are gated by updatecheck and delete by delcheck in the browser. The
            // server handlers below do not count the ticked rows themselves.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion
        #region 数据绑定
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only "order by", one column token of word characters, dots or brackets, and an
            // optional " desc" pass; case is ignored and leading spaces are allowed. Anything else
            // clears the sort. For example, " order by A.Shijian desc" passes, while "order by
            // Zhuti, id" becomes no ORDER BY.
            if (!string.IsNullOrEmpty(Sqlsort) && !Regex.IsMatch(Sqlsort, @"^\s*order by [\w\.\[\]]+( desc)?$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            // Rows are limited to customers whose Username equals the session user. The filter
            // suffix is appended after this WHERE, and the sort after the filter.
            string sql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.KhId,A.CpId,A.Shijian,A.Baojia,B.Mingcheng as CpName,C.ZhuJiJc as KhName from [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string sqlCreate = sql + SqlCreate;
            string sqltj = "" + sqlCreate + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sqltj);
            GridView1.DataBind();

            // The count repeats the same joins and base filter with the same suffix, so
            // CountsLabel counts the same rows the grid pages through.
            string sqlCounts = "select count(A.id) from  [qp_crm_BaoJia] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string sqlCountsCreate = sqlCounts + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(sqlCountsCreate) + "";
            // PageCount and PageIndex are read after DataBind, so they reflect the rows just bound
            // and the page size set in markup.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds one-based page numbers that PagerButtonClick reads. For example,
            // at PageIndex 2 of 5 pages, Prev gets "2" and Next gets "4". With a single page, Next
            // stays "1".
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion
        #region 编辑绑定数据
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion
        #region 选择要删除的选项
        /// <summary>
        /// Returns the ticked ids for the delete IN list, skipping rows whose LabVisible text is
        /// not an integer. The result starts at "0", so the empty-string branch is never taken and
        /// every id is appended after it. Ticking ids 5 and 9 gives "0,5,9", and ticking nothing
        /// gives "0".
        /// </summary>
        private string CheckCbxDel()
        {
            string str = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox chk = (CheckBox)row.FindControl("CheckSelect");
                Label txtVisible = (Label)row.FindControl("LabVisible");
                int id;
                if (chk.Checked == true && int.TryParse(txtVisible.Text.Trim(), out id))
                {
                    if (str == "")
                    {
                        //每一行
                        str = id.ToString();
                    }
                    else
                    {
                        //指定行想加
                        str = str + "," + id.ToString();
                    }
                }
            }
            return str;
        }
        #endregion
        #region 选择要删除的客户名称
        /// <summary>
        /// Same joining as CheckCbxUpdate, but it reads LabNameVisible and does no integer check.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string str = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox chk = (CheckBox)row.FindControl("CheckSelect");
                Label txtVisible = (Label)row.FindControl("LabNameVisible");
                if (chk.Checked == true)
                {
                    if (str == "")
                    {
                        //每一行
                        str = txtVisible.Text.ToString();
                    }
                    else
                    {
                        //指定行想加
                        str = str + "," + txtVisible.Text.ToString();
                    }
                }
            }
            return str;
        }
        #endregion
        #region 选择要修改的选项
        /// <summary>
        /// Joins the raw LabVisible text of the ticked rows without parsing. One ticked row yields
        /// a single id, two yield "3,8", and none yield an empty string.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string str = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox chk = (CheckBox)row.FindControl("CheckSelect");
                Label txtVisible = (Label)row.FindControl("LabVisible");

                if (chk.Checked == true)
                {
                    if (str == "")
                    {
                        //每一行
                        str = txtVisible.Text.ToString();
                    }
                    else
                    {
                        //指定行想加
                        str = str + "," + txtVisible.Text.ToString();
                    }
                }
            }
            return str;
        }
        #endregion
        #region 字段排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // One ViewState entry holds the direction for all columns, so each click flips between
            // " desc" and ascending, even when the user switches to another column.
            string strSortExpression = "";
            //声明临时变量用于存放排序表达式
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                //如果视图状态SortDirection为空
                this.ViewState["SortDirection"] = " desc";
                //置为降序
            }
            else
                this.ViewState["SortDirection"] = "";
            //否则使其升序
            strSortExpression = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            //对排序表达式变量赋值，字段名+排序方式
            DataBindToGridview(strSortExpression, CreateMidSql());
            // The expression is stored after binding, so later paging, searching and deleting
            // reuse it.
            SortText.Value = strSortExpression;
        }
        #endregion
        #region 分页
        //翻页设置
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is one-based, hence the minus one. Any exception from parsing, from
                // setting the index or from the rebind falls to the catch, which shows an alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

        }
        #endregion
        #region 跳转到指定页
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
                    // Zero and numbers above PageCount are rejected with an alert. A non-number
                    // throws in Convert.ToInt32 and goes to the catch. A negative number passes
                    // this test, but the range check below leaves the page unchanged.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            int page = int.Parse(GoPage.Text.Trim()) - 1;
                            if (page >= 0 && page < GridView1.PageCount)
                            {
                                GridView1.PageIndex = page;
                            }
                        }
                    }

                }
                // The grid rebinds on every branch, so the grid and labels are filled even when
                // the input was rejected.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
        #region 搜索
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Only the filter changes here; the current ORDER BY is carried over from SortText.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        #endregion

        #region 删除记录
        protected void DelData_Click(object sender, EventArgs e)
        {
            string strUserDel = CheckCbxDel();
            // strUserDel always holds at least "0", so the IN list is never empty.
            string str = "" +
            "  Delete from qp_crm_BaoJia  where ID in (" + strUserDel + ")";
            List.ExeSql(str);
            //保存操作数据
            List.InsertLog("删除报价记录", "报价记录");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        #endregion
        #region 点击添加显示自动填充
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoJia_add.aspx");
        }
        #endregion
        #region 点击查看时，确定只选择了一条记录
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // With several rows ticked the id value is a comma list, and with none it is empty.
            // Only the client-side updatecheck stands before this redirect.
            Response.Redirect("BaoJia_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        #endregion
        #region 点击修改时，确定只选择了一条记录
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoJia_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        #endregion
        #region 返回报价列表
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoJia.aspx");
        }
        #endregion



    }
}
