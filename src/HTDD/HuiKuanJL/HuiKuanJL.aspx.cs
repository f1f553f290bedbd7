/*
 * Lists payment records from qp_crm_HuiKuanJL in a paged, sortable GridView, with a total amount
 * shown above it. Each record is joined to its contract (D) and to a non-deleted customer (C)
 * whose Username is the session user. CreateMidSql turns the filter boxes into extra AND clauses,
 * and DataBindToGridview appends them to three queries: one for the rows, one for the count and
 * one for the sum. Sorting, paging and search handlers change PageIndex or the sort clause and
 * then rebind through that same method. Filters persist in the text boxes and the sort clause in
 * the SortText hidden field, so both survive postbacks. Add, show and update redirect to sibling
 * pages with the checked ids, while delete removes the checked rows, logs the action and rebinds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.HTDD.HuiKuanJL
{
    public class HuiKuanJL : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox HtDdName;
        protected TextBox KhName;
        protected TextBox Starttime;
        protected TextBox Endtime;
        protected Button SearchData;
        protected Button Button2;
        protected GridView GridView1;
        protected Label AllMoney;
        protected LinkButton btnFirst;
        protected LinkButton btnPrev;
        protected LinkButton btnNext;
        protected LinkButton btnLast;
        protected TextBox GoPage;
        protected Button Button1;
        protected Label CountsLabel;
        protected Label CurrentlyPageLabel;
        protected Label AllPageLabel;
        /// <summary>
        /// Hidden input that carries the current order-by clause across postbacks, so paging and
        /// search keep the sort chosen in GridView1_Sorting.
        /// </summary>
        protected HtmlInputHidden SortText;
        /// <summary>
        /// KhId and HtDd hold the ids of the customer and contract filters, while KhName and
        /// HtDdName only display names and are made readonly in BindAttribute.
        /// </summary>
        protected TextBox KhId;
        protected TextBox HtDd;

        private Db List = new Db();
        private BindDrowDownList list = null;

        /// <summary>
        /// 查询语句动态创建
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // Starts empty so that, with no filters set, the base queries run unfiltered; every
            // piece begins with " and " because it is appended after an existing WHERE clause.
            string Sql = string.Empty;

            if (HtDd.Text != "")
            {
                // HtDd is compared with A.HtDd, the column that joins each payment to its contract
                // row D.
                Sql = Sql + " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }
            if (KhId.Text != "")
            {
                Sql = Sql + " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }

            // The date filter applies only when both bounds are set; a single bound is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // The between test covers the range, and the two datediff(dd, ...)=0 tests also
                // take in any record on the same calendar day as either bound. For example, a
                // record timed late on the end day is excluded by between against a midnight end
                // value but matched by datediff. Quotes are doubled so the text stays inside its
                // SQL literal.
                Sql = Sql + " and ((HuikuanRq between '" + Starttime.Text.Replace("'", "''") + "'and  '" + Endtime.Text.Replace("'", "''") + "') or datediff(dd,HuikuanRq,'" + Starttime.Text.Replace("'", "''") + "')=0 or datediff(dd,HuikuanRq,'" + Endtime.Text.Replace("'", "''") + "')=0)";
            }
            return Sql;
        }

        /// <summary>
        /// 加载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Without a session user, the page writes an alert script that sends the parent window
            // to the login page, and Response.End stops all further processing.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Setup runs only on the first GET; postbacks rely on ViewState and on their event
                // handlers to rebind.
                if (!IsPostBack)
                {

                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                }
            }
        }

        /// <summary>
        /// 获取权限绑定页面
        /// </summary>
        public void Bindquanxian()
        {
             // Each button is passed to List.QuanXianVis together with its permission code and the
             // session's permission string; this reads Session["perstr"], so it must run after the
             // session check.
             List.QuanXianVis(AddData, "cccc5b", Session["perstr"].ToString());
             List.QuanXianVis(UpdateData, "cccc5d", Session["perstr"].ToString());
             List.QuanXianVis(ShowData, "cccc5c", Session["perstr"].ToString());
             List.QuanXianVis(DelData, "cccc5e", Session["perstr"].ToString());
        }

        /// <summary>
        ///   绑定属性
        /// </summary>
        public void BindAttribute()
        {
            // Readonly here only blocks typing in the browser; the boxes are filled by client-side
            // pickers.
            HtDdName.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // Show and update share the updatecheck client check, and clicking the page-jump
            // button calls chkyema before posting back.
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
        /// 绑定GRIDVIEW
        /// </summary>
        /// <param name="Sqlsort"></param>
        /// <param name="SqlCreate"></param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)  //绑定GRIDVIEW
        {
            // Sqlsort is concatenated into SQL, so it is accepted only when it is empty or has the
            // form "order by <column>" with an optional " desc". For example, " order by A.Jine
            // desc" passes, while anything else is reset to "", which leaves the rows unsorted.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^(\s*order by [\w\.\[\]]+( desc)?)?$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            // The base query keeps only non-deleted customers owned by the session user; the count
            // and sum queries below repeat the same joins and conditions, so all three stay
            // consistent.
            string SqlTxt = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string Sql = SqlTxt + SqlCreate;
            String TitleOrder = "" + Sql + " " + Sqlsort + "";
            // The full result set is bound, and GridView1 does its own paging, so PageIndex set by
            // a handler before this call picks the page shown.
            GridView1.DataSource = List.GetGrid_Pages_not(TitleOrder);
            GridView1.DataBind();
            string SqlCountsTxt = "select count(A.id) from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string SqlCounts = SqlCountsTxt + SqlCreate;
            // CountsLabel shows the total number of matching records, not the number on the
            // current page.
            CountsLabel.Text = "" + List.GetCount(SqlCounts) + "";
            string SqlAllShuliangTxt = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' ";
            string SqlAllShuliang = SqlAllShuliangTxt + SqlCreate + " ";
            // The sum covers every matching record across all pages.
            SqlDataReader _HeProPeo = List.GetList(SqlAllShuliang);

            if (_HeProPeo != null && _HeProPeo.Read())
            {
                try
                {
                    // SUM over no rows returns NULL, and a DBNull converts to "", so that case
                    // shows "0.00".
                    if (_HeProPeo["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // The {0:N} format adds group separators and two decimals, for example
                        // 12345.5 is shown as 12,345.50.
                        AllMoney.Text = string.Format("{0:N}", _HeProPeo["AllShuliang"]);
                    }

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
            // The reader is closed here, after the sum has been read, whichever branch ran.
            if (_HeProPeo != null)
            {
                _HeProPeo.Close();
            }
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // CommandName values are 1-based page numbers, and PagerButtonClick subtracts one. For
            // example, on the third page (PageIndex 2), Prev gets "2", which maps to index 1, and
            // Next gets "4", which maps to index 3.
            btnFirst.CommandName = "1";
            //当是第一页时,"上一页"按钮传递的参数还是当前页
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next points to page 1; otherwise it is always the current page
            // plus one, even when the current page is the last one.
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// 空值处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)  //控制发现记录
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    // Header and data rows both get hover highlighting, while footer and pager
                    // rows do not.
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                    break;

            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label jfid = (Label)e.Row.FindControl("jfid");
                Label Label1 = (Label)e.Row.FindControl("Label1");
                // Only rows whose JfJL label reads "1" get an invoice link, which calls openkpxx
                // with that row's jfid; every other row has its Label1 cleared.
                if (JfJL.Text == "1")
                {
                    Label1.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openkpxx(" + jfid.Text + ")'><img src=\"/images/r/b.png\" border=0/>开票</a>";
                }
                else
                {
                    Label1.Text = "";
                }
            }
        }

        /// <summary>
        /// 删除时的判断
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()  //删除时的判断
        {
            // 定义变量
            string ID = "0";
            // 获得要删除的所有的纪录，以供用户确认
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label labVisible = (Label)row.FindControl("LabVisible");
                // 如果选中，显示相关纪录
                if (cb.Checked == true)
                {
                    if (ID == "")
                    {
                        ID = labVisible.Text.ToString();
                    }
                    else
                    {
                        ID = ID + "," + labVisible.Text.ToString();
                    }
                }
            }
            return ID;
        }

        /// <summary>
        /// 删除时的判断
        /// </summary>
        /// <returns></returns>
        private string CheckCbxNameDel()  //删除时的判断
        {
            // 定义变量
            string ID = string.Empty;
            // 获得要删除的所有的纪录，以供用户确认
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                // Collects the hidden LabNameVisible text of the checked rows, comma-joined, and
                // returns an empty string when none are checked.
                Label labVisible = (Label)row.FindControl("LabNameVisible");
                // 如果选中，显示相关纪录
                if (cb.Checked == true)
                {
                    if (ID == "")
                    {
                        ID = labVisible.Text.ToString();
                    }
                    else
                    {
                        ID = ID + "," + labVisible.Text.ToString();
                    }
                }
            }
            return ID;
        }

        /// <summary>
        /// 修改时的判断
        /// </summary>
        /// <returns></returns>
        private string CheckCbxUpdate()  //修改时的判断
        {

            // Returns the LabVisible ids of the checked rows, comma-joined: "" for none, "7" for
            // one, "7,12" for two. The value is passed unchanged as the id query parameter.
            string ID = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label labVisible = (Label)row.FindControl("LabVisible");

                if (cb.Checked == true)
                {
                    if (ID == "")
                    {
                        ID = labVisible.Text.ToString();
                    }
                    else
                    {
                        ID = ID + "," + labVisible.Text.ToString();
                    }
                }
            }
            return ID;
        }


        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)   //GridView1_Sorting排序
        {
            string strOrderBy = "";
            // A single direction flag is shared by all columns and flips on every sort click: the
            // first click sorts descending, the next ascending, even if the column changes.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            // e.SortExpression comes from the grid column definitions; the clause is still checked
            // by the regex in DataBindToGridview before use.
            strOrderBy = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(strOrderBy, CreateMidSql());
            // The clause is stored after binding so that later paging and search postbacks reuse
            // it.
            SortText.Value = strOrderBy;
        }


        /// <summary>
        /// gridview翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A CommandName that is not a number, or a bind that throws, ends in the catch and
                // shows a "not that many pages" alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        /// <summary>
        /// 指定页码转向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            try
            {
                int curPage;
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
                        curPage = Int32.Parse(GoPage.Text.Trim()) - 1;
                        if (curPage >= 0 && curPage < GridView1.PageCount)
                        {
                            GridView1.PageIndex = curPage;
                        }
                    }
                }
                // The grid is rebound in every branch, since the alerts do not stop processing.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinding happens before the alert so the grid still shows its current page when
                // the input was invalid.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        /// <summary>
        /// 搜索数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SearchData_Click(object sender, EventArgs e)
        {
          
            // Search rebinds from whatever PageIndex is current and keeps the sort stored in
            // SortText.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DelData_Click(object sender, EventArgs e)   //删除记录
        {
            // 首先获得所有待删除的 ID
            string strID = CheckCbxDel();
            // 用查询的 ID 进行数据删除
            string SqlTxt = "  Delete from qp_crm_HuiKuanJL  where ID in (" + strID + ") and HtDd in (select [D].id from [qp_crm_HeTong] as [D] inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')";
            List.ExeSql(SqlTxt);
            // The log entry and the rebind run whether or not any row was deleted.
            List.InsertLog("删除回款记录", "回款记录");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddData_Click(object sender, EventArgs e)  //增加数据
        {
            Response.Redirect("HuiKuanJL_add.aspx");
        }

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJL_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateData_Click(object sender, EventArgs e)  //修改记录
        {
            Response.Redirect("HuiKuanJL_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, which clears the filters, the
            // sort clause and the page index.
            Response.Redirect("HuiKuanJL.aspx");
        }
    }
}
