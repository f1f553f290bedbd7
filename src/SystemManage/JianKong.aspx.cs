/*
 * Lists the rows of qp_crm_JianKong with their two name columns and handles sorting, paging,
 * jump-to-page and deletion of checked rows. Every rebind goes through DataBindToGridview with the
 * sort clause held in the SortText hidden field, so paging and delete keep the order the user
 * picked. Checked rows are read through the CheckSelect checkbox and LabVisible label of each grid
 * row. They are then deleted here or passed as an id to the update page.
 */
namespace mivetia.SystemManage
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;

    public class JianKong : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button UpdateData;
        protected Button DelData;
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
        /// Data helper used for every query, permission check and log entry on this page.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user, the script sends the top window back to the login page, and
            // Response.End stops the request before anything is bound.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Attributes, the first bind and permissions are set only on the first GET;
                // postbacks rely on what view state carries back.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    this.DataBindToGridview(SortText.Value);
                    Bindquanxian();
                }
            }
        }
        public void Bindquanxian()
        {
            // The three buttons and the grid itself all go through QuanXianVis with the same
            // permission code, so they are gated together.
            List.QuanXianVis(AddData, "llll7", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "llll7", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "llll7", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "llll7", Session["perstr"].ToString());
        }
        public void BindAttribute()//绑定属性
        {
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        private string CheckSort(string Sqlsort)
        {
            // Lets through only an empty or whitespace string, or "order by <column>" with an
            // optional "desc". Anything else, null included, becomes "", so " order by id desc" is
            // kept while " order by id asc" is dropped.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^\s*(order by\s+[\w\.\[\]]+(\s+desc)?)?\s*$", RegexOptions.IgnoreCase))
            {
                return "";
            }
            return Sqlsort;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            Sqlsort = CheckSort(Sqlsort);
            //读取数量
            String Count_Sql = "select count(id) from  qp_crm_JianKong";
            CountsLabel.Text = "" + List.GetCount(Count_Sql) + "";
            string SqlStr = "select id,ZgRealname,RyRealname from qp_crm_JianKong "
                     + Sqlsort + "";
            // The grid gets the whole sorted result and pages it itself, using the PageIndex set
            // by the pager handlers before this call.
            GridView1.DataSource = List.GetGrid_Pages_not(SqlStr);
            GridView1.DataBind();

            // Read after DataBind, so the labels match the freshly bound paging.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

            // The links carry one-based page numbers, recalculated on every bind. For example,
            // with PageIndex 1 of 3 pages, prev is "1", next is "3" and last is "3"; with one
            // page, next stays at "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() :
               (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();

        }

        /// <summary>
        /// Only header and data rows get the hover handlers; footer, pager and other row types are
        /// left unchanged.
        /// </summary>
        protected void GridView1_RowDataBound(Object sender,
           System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            //为隔行变色和光条变色初始化事件
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    //不光对Row的背景色有效,对模板列也有效
                    e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                    e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 取得选中的GridView行的主键ID
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Starting from "0" keeps the IN list non-empty. No checked rows give "in (0)", and
            // ids 5 and 7 give "0,5,7".
            string strSelected = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvRow = GridView1.Rows[i];
                CheckBox cbSelect = (CheckBox)gvRow.FindControl("CheckSelect");
                Label LabVisible = (Label)gvRow.FindControl("LabVisible");
                if (cbSelect.Checked)
                {
                    if (strSelected == "")
                    {
                        strSelected = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strSelected = strSelected + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strSelected;
        }

        private string CheckCbxUpdate()
        {
            // Returns "" when nothing is checked and a comma-separated list such as "5,7" when
            // several rows are; the update page receives that string as its id.
            string strSelected = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvRow = GridView1.Rows[i];
                CheckBox cbSelect = (CheckBox)gvRow.FindControl("CheckSelect");
                Label LabVisible = (Label)gvRow.FindControl("LabVisible");
                if (cbSelect.Checked)
                {
                    if (strSelected == "")
                    {
                        strSelected = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strSelected = strSelected + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strSelected;
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // One direction flag in view state serves every column and flips on each click, so the
            // first click sorts descending and the next ascending.
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("").Equals(0)))
                this.ViewState["SortDirection"] = " desc";
            else this.ViewState["SortDirection"] = "";
            Sqlsort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            this.DataBindToGridview(Sqlsort);
            // Kept in the hidden field so later paging and delete postbacks reuse this order.
            SortText.Value = Sqlsort;
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is a one-based page number. If the conversion throws, only the alert
                // is written and the grid is not rebound.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
                this.DataBindToGridview(SortText.Value);
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)//跳页
        {
            try
            {
                // Empty input, "0" and numbers above PageCount only alert, and non-numeric text
                // throws into the catch. A negative number passes both checks but fails the range
                // test, so the page stays the same.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int index = int.Parse(GoPage.Text.Trim()) - 1;
                        if (index >= 0 && index < GridView1.PageCount)
                        {
                            GridView1.PageIndex = index;
                        }
                    }
                }
                // Rebinding on every path keeps the labels and pager links in line with the page
                // index in force.
                this.DataBindToGridview(SortText.Value);
            }
            catch
            {
                this.DataBindToGridview(SortText.Value);
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        /// <summary>
        /// Deletes all checked rows in one statement, logs the deletion, then rebinds with the
        /// current sort.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string IdCollection = CheckCbxDel();
            string Strexec = "  Delete from qp_crm_JianKong" + "  where ID in (" + IdCollection + ")";
            List.ExeSql(Strexec);
            List.InsertLog("删除销售监控设置", "销售监控设置");
            this.DataBindToGridview(SortText.Value);
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("JianKong_add.aspx");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("JianKong_update.aspx?id=" + CheckCbxUpdate() + "");
        }
    }
}
