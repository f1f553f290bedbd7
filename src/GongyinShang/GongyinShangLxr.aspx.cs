/*
 * Lists contact rows joined to their category and supplier record in a GridView, with filtering,
 * column sorting, manual paging and bulk delete. Page_Load turns away requests that have no
 * session user. On first load it fills the FenLei list, wires the client scripts, binds the grid
 * and applies button permissions. Every rebind goes through DataBindToGridview, using the WHERE
 * fragment from CreateMidSql and the sort clause kept in the SortText hidden field, so search,
 * sort, paging and delete all keep the current filter and order. Checkbox helpers collect the ids
 * of checked rows from hidden labels for the delete, show and update actions.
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

namespace mivetia.GongyinShang
{
    public class GongyinShangLxr : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox XingMing;
        protected DropDownList FenLei;
        protected TextBox KhName;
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
        protected TextBox KhId;

        /// <summary>
        /// Shared data-access helper used for every query, permission check and log entry on this
        /// page; list wraps it and is created at the start of Page_Load, before any binding.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Builds extra AND conditions that go after the base query's C.IfDel=0 filter; an empty
        /// box or empty dropdown value adds nothing. For example XingMing "Li" with no category and
        /// no KhId yields " and A.XingMing like '%Li%'".
        /// </summary>
        public string CreateMidSql()
        {
            string strWhere = string.Empty;

            if (XingMing.Text != "")
            {
                strWhere = strWhere + " and A.XingMing like '%" + List.GetFormatStr(XingMing.Text) + "%'";
            }
            if (FenLei.SelectedValue != "")
            {
                strWhere = strWhere + " and A.FenLei = '" + List.GetFormatStr(FenLei.SelectedValue) + "'";
            }
            if (KhId.Text != "")
            {
                strWhere = strWhere + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            return strWhere;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user, the script sends the parent window back to the main page and
            // Response.End stops the request, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Setup runs only on the first GET; on postbacks the dropdown and grid keep their
                // state, and the event handlers rebind as needed.
                if (!Page.IsPostBack)
                {
                    
                    string sql = "select * from qp_crm_DataFile where type=9 and ifdel=0";
                    list.Bind_DropDownList_kong(FenLei, sql, "id", "Name");
                    BindAttribute();
                    // SortText is empty on first load, so the first query has no ORDER BY clause.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                }
            }
        }

        /// <summary>
        /// 绑定按钮权限可操作性
        /// </summary>
        public void Bindquanxian()
        {
            // Session["perstr"] must be set alongside username, since calling ToString on a
            // missing value throws here; each button is checked against its own permission code.
            List.QuanXianVis(AddData, "hhhh2b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "hhhh2d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "hhhh2c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "hhhh2e",Session["perstr"].ToString());
        }
      
        /// <summary>
        /// 绑定自定义属性
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            // Enter in the name box clicks the search button from script and returns false, so the
            // browser does not also submit the form itself.
            XingMing.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // These client functions can cancel the postback by returning false.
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
        /// 绑定数据库内容
        /// </summary>
        /// <param name="Sqlsort"></param>
        /// <param name="SqlCreate"></param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The inner joins drop any contact whose FenLei or KhId has no matching row, and the
            // filter excludes contacts of suppliers whose IfDel is not 0.
            string strsq = "select A.id,A.XingMing,A.Dianhu,A.YidongDH,A.Youjian,A.FenLei,A.KhId,B.Name as FenLeiName,C.Mingcheng as KhName from [qp_crm_GongyinShangLxr] as [A] inner join [qp_crm_DataFile] as [B] on [A].[FenLei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[KhId] = [C].id where C.IfDel=0";
            string strsqlwhere = strsq + SqlCreate;
            // Only a clause shaped like " order by A.XingMing" or " order by A.XingMing desc" is
            // kept; any other text from the hidden field is discarded and the query runs unsorted.
            if (!string.IsNullOrEmpty(Sqlsort) && !Regex.IsMatch(Sqlsort, @"^ order by [\w\.\[\]]+( desc)?$"))
            {
                Sqlsort = "";
            }
            string strSqlprewhere;
            strSqlprewhere = @"" + strsqlwhere + " ";
            string StrOrder=@"";
            string strSqlpage = strSqlprewhere + Sqlsort + StrOrder;
            GridView1.DataSource = List.GetGrid_Pages_not(strSqlpage);
            GridView1.DataBind();

            //绑定总记录条数和总页数Label

            string strsql = "select count(A.id) from [qp_crm_GongyinShangLxr] as [A] inner join [qp_crm_DataFile] as [B] on [A].[FenLei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[KhId] = [C].id where C.IfDel=0";
            string strsqlcount = strsql + SqlCreate;
            CountsLabel.Text = @"" + List.GetCount(strsqlcount) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // Each CommandName holds a 1-based page number that PagerButtonClick turns back into
            // an index. On page 3 (PageIndex 2) of 5, Prev gets "2" and Next gets "4"; on the
            // first page Prev stays "1", and with a single page Next is "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();

        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType type = e.Row.RowType;
            // Hover handlers go on header and data rows only, so footer and pager rows get no
            // highlight.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Returns the checked ids as a comma list for the delete's IN clause. Because res starts
        /// as "0", the empty-string branch never runs: nothing checked gives "0", and ids 5 and 7
        /// give "0,5,7", so the IN list is never empty.
        /// </summary>
        private string CheckCbxDel()
        {
            string res = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label laballners = (Label)row.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (res == "")
                    {
                        res = laballners.Text.ToString();
                    }
                    else
                        res = res + "," + laballners.Text.ToString();
                }
            }

            return res;
        }

        /// <summary>
        /// Joins the LabNameVisible text of checked rows with commas, starting from an empty
        /// string, so nothing checked gives an empty result.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string res = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label laballnames = (Label)row.FindControl("LabNameVisible");
                if (cb.Checked == true)
                {
                    if (res == "")
                    {
                        res = laballnames.Text.ToString();
                    }
                    else
                        res = res + "," + laballnames.Text.ToString();
                }
            }

            return res;
        }
        /// <summary>
        /// Works like CheckCbxDel but starts empty, so ids 5 and 7 give "5,7" and nothing checked
        /// gives an empty string; the result goes straight into the id query string.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string res = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label laballners = (Label)row.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (res == "")
                    {
                        res = laballners.Text.ToString();
                    }
                    else
                        res = res + "," + laballners.Text.ToString();
                }
            }

            return res;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // The direction flips on every sort click, whatever the column: the first click sorts
            // descending and the next ascending.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";
            // The clause is stored in SortText so later paging, searching and deleting reuse the
            // same order; it must match the pattern checked in DataBindToGridview or it is
            // dropped.
            Sqlsort = "" + " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(Sqlsort, CreateMidSql());
            SortText.Value = Sqlsort;
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a non-numeric CommandName or an error while binding,
                // shows a page-count alert instead of an error page.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;

                DataBindToGridview(SortText.Value, CreateMidSql());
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
                    // Convert.ToInt32 throws on non-numeric input, which lands in the catch below.
                    // Negative numbers pass this check but fail the range test further down, so
                    // the page does not change.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            // Input "3" with 5 pages sets PageIndex to 2.
                            int i = int.Parse(GoPage.Text.Trim()) - 1;
                            if ((i >= 0) && (i < GridView1.PageCount))
                            {
                                GridView1.PageIndex = i;
                            }
                        }
                    }
                }
                // The grid is rebound whichever branch ran, including after an alert, so the
                // current page, filter and sort are shown again.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Rebinding before the alert keeps the grid filled after bad input.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string iiid = CheckCbxDel();
            // Deletes every checked id in one statement; the leading "0" from CheckCbxDel keeps
            // the statement valid when no box is checked.
            string sql1 = @"  Delete from qp_crm_GongyinShangLxr  where ID in (" + iiid + ")";
            List.ExeSql(sql1);
            // The log entry is written whether or not any row was selected.
            List.InsertLog("删除联系人信息", "联系人信息");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShangLxr_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // With several rows checked, the id parameter holds a comma list, and with none it is
            // empty; updatecheck runs on the client first.
            Response.Redirect("GongyinShangLxr_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShangLxr_update.aspx?id=" + CheckCbxUpdate() + "");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, which clears the filters and sort
            // and runs the first-load setup again.
            Response.Redirect("GongyinShangLxr.aspx");
        }

    }
}
