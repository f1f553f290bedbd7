/*
 * Lists non-deleted qp_crm_GongyinShang suppliers with name, Fenlei and Dengji filters, column
 * sorting, paging and soft delete. CreateMidSql turns the filter controls into extra WHERE
 * conditions, and CurrentSort supplies the saved ORDER BY clause. DataBindToGridview combines
 * both, binds GridView1, counts matching rows and sets the pager labels and the page numbers the
 * pager buttons carry. Every handler that changes filter, sort or page rebinds through that method
 * with both pieces. Sort state lives in ViewState and the hidden SortText field.
 */
#region using 引用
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
using Microsoft.Practices.EnterpriseLibrary;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

#endregion
namespace mivetia.GongyinShang
{
    /// <summary>
    /// 供应商管理
    /// </summary>
    public class GongyinShang : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Mingcheng;
        protected DropDownList Fenlei;
        protected DropDownList Dengji;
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
        /// Each condition starts with " and " so it can follow A.IfDel=0; a blank name box or empty
        /// list selection adds nothing. The name matches anywhere in A.Mingcheng.
        /// </summary>
        public string CreateMidSql()
        {

            string Sqlin = string.Empty;


            if (Mingcheng.Text != "")
            {
                Sqlin = Sqlin + " and A.Mingcheng like '%" + List.GetFormatStr(Mingcheng.Text) + "%'";
            }



            if (Fenlei.SelectedValue != "")
            {
                Sqlin = Sqlin + " and Fenlei = '" + List.GetFormatStr(Fenlei.SelectedValue) + "'"; 
            }

            if (Dengji.SelectedValue != "")
            {
                Sqlin = Sqlin + " and Dengji = '" + List.GetFormatStr(Dengji.SelectedValue) + "'"; 
            }

            return Sqlin;
        }

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built per request before the two list binds that use it.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {                
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();

            }
            else
            {

                if (!this.Page.IsPostBack)
                {
                    // Type 29 rows fill the Fenlei filter and type 30 rows fill the Dengji filter.
                    string sqlF = "select * from qp_crm_DataFile where type=29 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, sqlF, "id", "Name");


                    string sqlD = "select * from qp_crm_DataFile where type=30 and ifdel=0";
                    list.Bind_DropDownList_kong(Dengji, sqlD, "id", "Name");

                    BindAttribute();

                    // On first load the sort comes from the hidden SortText value, so it is set
                    // before the first bind reads it through CurrentSort.
                    ViewState["SortExpress"] = SortText.Value;

                    DataBindToGridview(CurrentSort(), CreateMidSql());

                    // This reads Session["perstr"], so it runs only after the session check has
                    // passed.
                    Bindquanxian();

                }

            }


        }
        private string CurrentSort()
        {
            // With no saved sort it returns an empty string, which appends nothing to the query.
            return ViewState["SortExpress"] == null ? string.Empty : ViewState["SortExpress"].ToString();
        }

        public void Bindquanxian()
        {
            // Each action button goes to List.QuanXianVis with its own code and the session's
            // perstr string.
            List.QuanXianVis(AddData, "hhhh1b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "hhhh1d", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "hhhh1e", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // Enter in the name box clicks SearchData and returns false so the browser does not
            // submit the form itself.
            Mingcheng.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";


            SearchData.Attributes["onclick"] = "javascript:return showwait();";

            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // The client functions run before the postback, and a false result from updatecheck or
            // delcheck cancels it.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";

            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        //绑定数据GRIDVIEW
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {

            // The inner joins to qp_crm_DataFile (B for Fenlei, C for Dengji) leave out suppliers
            // whose Fenlei or Dengji has no matching row.
            string sql01 = "select A.id,A.ZhuJi,A.Mingcheng,A.Fenlei,A.Dengji,B.Name as FenleiName,C.Name as DengjiName from [qp_crm_GongyinShang] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[Dengji] = [C].id where A.IfDel=0";

            string sql02 = sql01 + SqlCreate;

            // Sqlsort is either empty or an " order by ..." clause from the sorting handler.
            string SqlShow = "" + sql02 + " " + Sqlsort + "";

            GridView1.DataSource = List.GetGrid_Pages_not(SqlShow);

            GridView1.DataBind();


            // Uses the same joins and filters as the list query, so CountsLabel counts the same
            // rows.
            string sqlNum = "select count(A.id) from  [qp_crm_GongyinShang] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[Dengji] = [C].id where A.IfDel=0";

            string sqlNum1 = sqlNum + SqlCreate;

            CountsLabel.Text = "" + List.GetCount(sqlNum1) + "";

            // PageCount and PageIndex are read after DataBind, so they reflect the new data.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);

            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

            // CommandName holds 1-based page targets that PagerButtonClick turns back into an
            // index. At PageIndex 2 of 5 pages: first "1", prev "2", next "4", last "5". On page
            // 1, prev stays "1"; with a single page, next is "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        //获取选中复选框的值
        private string CheckCbxDel()
        {
            // getValue starts as "0", so the result is "0" followed by each checked id, e.g.
            // "0,12,15"; with nothing checked it is "0", giving IN (0).
            string getValue = "0";

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];

                CheckBox cbxSelect = (CheckBox)gvr.FindControl("CheckSelect");//首先检查是否已被选中

                Label LabelVisible = (Label)gvr.FindControl("LabVisible");//记录ID号

                if (cbxSelect.Checked)
                {
                    if (getValue == "")
                    {
                        getValue = LabelVisible.Text.ToString();
                    }
                    else
                    {
                        getValue = getValue + "," + LabelVisible.Text.ToString();
                    }
                }
            }

            return getValue;
        }
        private string CheckCbxNameDel()
        {
            // Comma-joined LabNameVisible texts of the checked rows, or an empty string when none
            // is checked.
            string CheckNameValue = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];

                CheckBox cbxSelect = (CheckBox)gvr.FindControl("CheckSelect");//首先检查是否已被选中

                Label LabelVisible = (Label)gvr.FindControl("LabNameVisible");//记录名称

                if (cbxSelect.Checked)
                {
                    if (CheckNameValue == "")
                    {
                        CheckNameValue = LabelVisible.Text.ToString();
                    }
                    else
                    {
                        CheckNameValue = CheckNameValue + "," + LabelVisible.Text.ToString();
                    }
                }
            }  
            return CheckNameValue;
        }

        //修改复选框的值
        private string CheckCbxUpdate()
        {
            // Starts empty, so one checked row gives just its id, e.g. "12", two give "12,15", and
            // none gives "".
            string getValue = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];

                CheckBox cbxSelect = (CheckBox)gvr.FindControl("CheckSelect");//首先检查是否已被选中

                Label LabelVisible = (Label)gvr.FindControl("LabVisible");//记录ID号

                if (cbxSelect.Checked)
                {
                    if (getValue == "")
                    {
                        getValue = LabelVisible.Text.ToString();
                    }
                    else
                    {
                        getValue = getValue + "," + LabelVisible.Text.ToString();
                    }
                }
            }

            return getValue;
        }
        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string SortExpress = "";

            // The direction flips on every sort click, whatever the column. Clicking Mingcheng
            // twice gives " order by Mingcheng desc", then " order by Mingcheng".
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else

                ViewState["SortDirection"] = "";

            SortExpress = " order by " + e.SortExpression + ViewState["SortDirection"];
            // The new clause is bound first, then saved in both ViewState and SortText so later
            // pages, searches and deletes keep it.
            DataBindToGridview(SortExpress, CreateMidSql());

            ViewState["SortExpress"] = SortExpress;
            SortText.Value = SortExpress;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName minus one gives the index; any exception while converting or
                // rebinding shows an alert instead.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;

                DataBindToGridview(CurrentSort(), CreateMidSql());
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

                // Checks run in order: empty input, "0" or above PageCount, then the jump.
                // Non-numeric text fails Convert.ToInt32 and lands in the catch. "-1" passes both
                // checks, but nowPage -2 fails the range test, so the page stays unchanged.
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
                        int nowPage = int.Parse(GoPage.Text.Trim()) - 1;
                        if (nowPage >= 0 && nowPage < GridView1.PageCount)
                        {
                            GridView1.PageIndex = nowPage;
                        }
                    }
                }
                // Rebinds after every branch, including the ones that only alert.
                DataBindToGridview(CurrentSort(), CreateMidSql());
            }
            catch
            {
                // The catch still rebinds, so the grid reappears with the current sort and filters
                // before the alert.
                DataBindToGridview(CurrentSort(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CurrentSort(), CreateMidSql()); 
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string DeleteId = CheckCbxDel();


            // Soft delete: rows stay in the table with IfDel='1', and the list query's A.IfDel=0
            // hides them. The client delcheck runs before this.
            string sql = " update qp_crm_GongyinShang set IfDel='1' where  ID in (" + DeleteId + ")";

            List.ExeSql(sql);

            // The log entry is written after the update and before the rebind.
            List.InsertLog("删除供应商管理", "供应商管理");

            DataBindToGridview(CurrentSort(), CreateMidSql());



        }



        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShang_add.aspx");
        }


        protected void ShowData_Click(object sender, EventArgs e)
        {



            // Redirects with the checked ids, comma-joined when several rows are checked.
            Response.Redirect("GongyinShang_show.aspx?id=" + CheckCbxUpdate() + "");


        }



        protected void UpdateData_Click(object sender, EventArgs e)
        {
            string ReturnID = CheckCbxUpdate();

            // The id parameter receives exactly what CheckCbxUpdate returned, which is empty when
            // no row is checked.
            Response.Redirect("GongyinShang_update.aspx?id=" + ReturnID + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to this page makes a fresh request, so IsPostBack is false and filters,
            // sort and page all reset.
            Response.Redirect("GongyinShang.aspx");
        }

    }
}
