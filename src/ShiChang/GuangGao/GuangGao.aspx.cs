/*
 * Lists advertisement records from qp_crm_GuangGao joined to their type names, with filtering,
 * column sorting, paging, a cost total and a record count. Buttons delete rows or hand the
 * selected ids to the add, view and edit pages. CreateMidSql turns the three filter controls into
 * an " and ..." fragment that each query appends after "where 1=1", and DataBindToGridview runs
 * the total, the page data and the count with that same fragment. The current ORDER BY clause
 * travels between postbacks in the SortText hidden field, and DataBindToGridview re-checks it
 * against SortPattern on every bind.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace mivetia.ShiChang.GuangGao
{
    public class GuangGao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Zhuti;
        protected DropDownList LeiXing;
        protected TextBox Meiti;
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
        protected HtmlInputHidden SortText;

        /// <summary>
        /// Accepts only a blank string, or "order by" followed by one name made of word characters,
        /// dots and square brackets with an optional desc, ignoring case; " order by A.Feiyong
        /// desc" matches, while " order by A.Feiyong, A.id" does not.
        /// </summary>
        private static readonly Regex SortPattern = new Regex(@"^\s*(order\s+by\s+[\w\.\[\]]+(\s+desc)?)?\s*$", RegexOptions.IgnoreCase);

        Db List = new Db();
        BindDrowDownList list = null;//声明下拉框数据源类
        /// <summary>
        /// Each filled control adds one condition in a fixed order, so with Zhuti and LeiXing
        /// filled the result has the form " and Zhuti like '%…%' and LeiXing = '…'"; with nothing
        /// filled it returns an empty string and the queries keep only "where 1=1".
        /// </summary>
        public string CreateMidSql()
        {
            string Wheresql = string.Empty;
            if (Zhuti.Text != "")
            {
                Wheresql = Wheresql + " and Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (Meiti.Text != "")
            {
                Wheresql = Wheresql + " and Meiti like '%" + List.GetFormatStr(Meiti.Text) + "%'";
            }
            if (LeiXing.SelectedValue != "")
            {
                Wheresql = Wheresql + " and LeiXing = '" + List.GetFormatStr(LeiXing.SelectedValue) + "'";
            }
            
            return Wheresql;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // The dropdown, client attributes, first grid load and button visibility are set only
            // on the first request; postbacks rely on view state and the event handlers to rebind.
            if (!this.Page.IsPostBack)
            {
                // Type options come from qp_crm_DataFile rows of type 28 with ifdel 0, with id as
                // the value and Name as the text, matching the grid's join of LeiXing to
                // qp_crm_DataFile.id.
                string Sql = "select * from qp_crm_DataFile where type=28 and ifdel=0";
                list.Bind_DropDownList_kong(LeiXing, Sql, "id", "Name");
                BindAttribute();//绑定按钮属性
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }

        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "jjjj1b", Session["perstr"].ToString());//新增按钮
            List.QuanXianVis(UpdateData, "jjjj1d", Session["perstr"].ToString());//修改按钮
            List.QuanXianVis(ShowData, "jjjj1c", Session["perstr"].ToString());//查看按钮
            List.QuanXianVis(DelData, "jjjj1e", Session["perstr"].ToString());//删除按钮
        }
        public void BindAttribute()
        {
            // Pressing Enter in either search box clicks SearchData through script and returns
            // false, so the browser does not also submit the form its default way.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            Meiti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // View and edit share updatecheck, and delete uses delcheck; a false return from these
            // client functions cancels the postback.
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
            // Sort text that fails the pattern, including text posted back in SortText, is
            // dropped, so the query runs unsorted instead of with that text appended.
            if (Sqlsort == null || !SortPattern.IsMatch(Sqlsort))
            {
                Sqlsort = "";
            }
            //这大段的白话都是涉及到GRIDVIEW分页的算法
            string Sql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.LeiXing,A.Meiti,"
                + "A.Feiyong,D.Name as ZyLeibieName "
                + "from [qp_crm_GuangGao] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1";
            string sqlwhere;
            sqlwhere = Sql + SqlCreate;
            // The total uses the same join and filter as the list, so it sums Feiyong over every
            // matching record, not only the rows on the current page.
            string ssql = "select sum(A.Feiyong) as AllShuliang from [qp_crm_GuangGao] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1" + SqlCreate + " ";
            SqlDataReader mdr = List.GetList(ssql);
            if (mdr != null && mdr.Read())
            {
                // An exception while reading or formatting the sum falls back to 0.00; {0:N} adds
                // group separators and decimals, e.g. 1234.5 prints as 1,234.50 under en-US.
                try
                {
                    AllMoney.Text = string.Format("{0:N}", mdr["AllShuliang"]);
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
            if (mdr != null)
            {
                mdr.Close();
            }
            string SortSql;
            // The checked sort clause goes last, after the filter fragment, so ORDER BY follows
            // the WHERE conditions.
            SortSql = "" + sqlwhere + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(SortSql);
            GridView1.DataBind();

            string CountSql;
            string CountSqlwhere;
            CountSql = "select count(A.id) from  [qp_crm_GuangGao] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1";
            CountSqlwhere = CountSql + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(CountSqlwhere) + "";

            // PageCount and PageIndex are read after DataBind, so the labels and pager targets
            // describe the data just bound.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            // CommandName holds a 1-based page number that PagerButtonClick turns back into an
            // index; with PageIndex 3 (page 4 shown) of 6 pages, Prev gets 3, Next gets 5 and Last
            // gets 6.
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // When there is only one page, Next is pinned to page 1.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            //检测每一行是否绑定数据
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                //为每一行绑定一段语句
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// Joins the LabVisible text of each checked row with commas, starting from "0", so checked
        /// ids 5 and 9 give "0,5,9" and no checked rows give "0"; the IN list built from it is
        /// never empty.
        /// </summary>
        private string CheckCbxDel()
        {
            string str = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label la = (Label)row.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (str == "")
                    {
                        str = la.Text.ToString();
                    }
                    else
                    {
                        str = str + "," + la.Text.ToString();
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Collects the LabNameVisible text of the checked rows as a comma list, returning an empty
        /// string when none is checked.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string str = string.Empty;
            //循环遍历gridview中的每一行
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label la = (Label)row.FindControl("LabNameVisible");
                if (cbx.Checked == true)
                {
                    if (str == "")
                    {
                        str = la.Text.ToString();
                    }
                    else
                    {
                        str = str + "," + la.Text.ToString();
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Same walk as CheckCbxDel but starting empty, so one checked row yields just its id, two
        /// yield a list such as "3,8", and none yields an empty string.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string str = string.Empty;
            //循环遍历gridview中的每一行
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                //有checkbox的控件必须放在columns模板中绑定控件.
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label la = (Label)row.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (str == "")
                    {
                        str = la.Text.ToString();
                    }
                    else
                    {
                        str = str + "," + la.Text.ToString();
                    }
                }
            }
            return str;
        }

        //绑定表头排序
        protected void GridView1_Sorting(Object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";//定义字符串为排序
            // One ViewState entry holds the direction for all columns, so clicks alternate between
            // descending and ascending whichever header is clicked; the first click sorts
            // descending.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            Sqlsort = " order by " + e.SortExpression + ViewState["SortDirection"] + "";
            DataBindToGridview(Sqlsort, CreateMidSql());
            // The clause is saved in the hidden field after binding, so paging, search and delete
            // reuse the same order on later postbacks.
            SortText.Value = Sqlsort;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName carries the 1-based target computed at the last bind; a value that
                // cannot be parsed or set lands in the catch and shows the page-count alert.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                //绑定JS脚本阻止翻越最大页数
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Zero-based target page. A "-1" entry passes the checks below, gives RetInt -2,
                // fails the range test and leaves PageIndex unchanged; "3" on a 5-page list gives
                // index 2.
                int RetInt;
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    // The first check rejects 0 and numbers above PageCount; a non-numeric entry
                    // makes Convert.ToInt32 throw and goes to the catch, which rebinds and asks
                    // for a valid number.
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        //检测textbox的文本是否不等于空
                        if (GoPage.Text.Trim() != "")
                        {
                            //将textbox的文本转型为int
                            RetInt = int.Parse(GoPage.Text.Trim()) - 1;
                            //检测是否不超出
                            if (RetInt >= 0 && RetInt < GridView1.PageCount)
                            {
                                //gridview定位到行
                                GridView1.PageIndex = RetInt;
                            }
                        }
                    }
                }
                // The grid is rebound in every branch, including the alert branches, so the page
                // is redrawn with the stored sort and current filters.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }


        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Searching keeps the current PageIndex and sort; only the filter fragment changes.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        //删除操作
        protected void DelData_Click(object sender, EventArgs e)
        {
            string SqlCreate = CheckCbxDel();
            // With nothing checked, the statement reads "ID in (0)"; the log entry is written
            // either way, and the grid is then rebound without the removed rows.
            string strsql = "  Delete from qp_crm_GuangGao  where ID in (" + SqlCreate + ")";
            List.ExeSql(strsql);
            List.InsertLog("删除广告发布", "广告发布");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuangGao_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuangGao_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuangGao_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET request, so Page_Load takes its
            // first-request branch again.
            Response.Redirect("GuangGao.aspx");
        }

    }
}
