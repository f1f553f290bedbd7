/*
 * Lists the session user's qp_crm_CaiGouMx rows in a paged, sortable, filterable grid, and lets
 * the user delete the checked rows or go to add, show and update pages. The rows are joined to
 * product, parent CaiGou and supplier rows. CreateMidSql turns the filter controls into extra AND
 * clauses. Every handler that changes what is shown, including search, sort, paging and delete,
 * rebinds through DataBindToGridview with those clauses and the sort string kept in the hidden
 * SortText field. Page_Load requires Session["username"]. On the first request it wires client
 * scripts, binds the grid and sets button visibility from Session["perstr"].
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

namespace mivetia.CGGL.CaiGouMx
{
    public partial class CaiGouMx : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the tail that is appended after the fixed user filter, so each clause starts with
        /// " and ". Blank controls add nothing, and an all-blank form returns an empty string that
        /// leaves the base query unchanged. Clauses always come in the order CgId, GysId, CpId,
        /// JfJL, date range.
        /// </summary>
        public string CreateMidSql()
        {
            string EndSql = string.Empty;
            if (CgId.Text != "")
            {
                EndSql = EndSql + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                // The supplier filter tests the parent CaiGou row aliased D, because the detail
                // row reaches the supplier only through D.GysId.
                EndSql = EndSql + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            if (CpId.Text != "")
            {
                EndSql = EndSql + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            if (JfJL.SelectedValue != "")
            {
                EndSql = EndSql + " and [A].JfJL = '" + List.GetFormatStr(JfJL.SelectedValue) + "'";
            }

            // The date filter needs both bounds; with either box blank no date condition is added
            // at all.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = List.GetFormatStr(Starttime.Text);
                string end = List.GetFormatStr(Endtime.Text);
                // Keeps rows whose ShijianJh lies between the bounds or falls on the same calendar
                // day as either one. A bound typed as a bare date compares as midnight, so a
                // ShijianJh later on the end day fails BETWEEN but still passes the datediff(dd,
                // ...)=0 test.
                EndSql = EndSql + " and ((ShijianJh between '" + start + "'and  '" + end + "') or datediff(dd,ShijianJh,'" + start + "')=0 or datediff(dd,ShijianJh,'" + end + "')=0)";
            }

            return EndSql;
        }
        /// <summary>
        /// Database helper behind every query, the permission checks and the log writes on this
        /// page; it is distinct from the lowercase list field.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Response.End stops the request here, so no binding or handler runs without a session
            // user.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Binding happens only on the first request; on postbacks the grid is rebound only
                // by the event handlers below, after they change the page, sort or filters.
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                }
            }
        }
        /// <summary>
        /// Each call passes one action button, a permission code and the session's perstr string to
        /// QuanXianVis. Session["perstr"] must be set, because ToString on a missing entry throws
        /// NullReferenceException.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "eeee2b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "eeee2d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "eeee2c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "eeee2e", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            // The readonly attribute stops typing in the browser, but these boxes still post their
            // values back.
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // Each handler returns the script's result, so a false return from showwait,
            // updatecheck, delcheck or chkyema cancels the postback.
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
        /// Runs the row query, with the validated ORDER BY, into the grid, then runs a count over
        /// the same joins and filters for CountsLabel. It then sets the pager labels and link
        /// CommandNames from the grid's PageIndex and PageCount after binding.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The inner joins drop detail rows whose product, parent or supplier row is missing.
            // Only rows whose parent D belongs to the session user and whose supplier has IfDel=0
            // are kept.
            string sqlstr = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName from [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string SqlCreates = sqlstr + SqlCreate;
            string mysqlstr;
            string mycountstr;
            mysqlstr = "" + SqlCreates + " " + GetOrderBySql(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(mysqlstr);
            GridView1.DataBind();
            // Must keep the same FROM, joins and WHERE as sqlstr so that CountsLabel matches the
            // grid's rows.
            mycountstr = "select count(A.id) from  [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string mycountstr1 = mycountstr + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(mycountstr1) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            // CommandName holds the 1-based target page that PagerButtonClick reads. Example: on
            // page 3 of 5, PageIndex is 2, so Prev gets "2", Next "4" and Last "5".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// Accepts only "order by" followed by comma-separated names made of word characters, dots
        /// and brackets, with at most one asc or desc at the very end. Null, empty or any other
        /// text gives no ORDER BY. Example: "order by CpName, id desc" passes, but "order by CpName
        /// desc, id" returns "".
        /// </summary>
        private static string GetOrderBySql(string sort)
        {
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            if (Regex.IsMatch(sort, @"^\s*order\s+by\s+[\w\.\[\]]+(\s*,\s*[\w\.\[\]]+)*(\s+(asc|desc))?\s*$", RegexOptions.IgnoreCase))
            {
                return sort;
            }
            return "";
        }



        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            // Hover colour scripts go on header and data rows only, not on footer or pager rows.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                // The row template must contain JfJL, jfid and Label1. This local JfJL hides the
                // filter DropDownList field of the same name inside this block. A JfJL text of
                // exactly "1" puts an openjfxx_cg link for the row's jfid into Label1; any other
                // value clears it.
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label jfid = (Label)e.Row.FindControl("jfid");
                Label Label1 = (Label)e.Row.FindControl("Label1");
                if (JfJL.Text == "1")
                {
                    Label1.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openjfxx_cg(" + jfid.Text + ")'><img src=\"/images/r/b.png\" border=0/>交付</a>";
                }
                else
                {
                    Label1.Text = "";
                }

            }



        }


        /// <summary>
        /// Joins the LabVisible text of checked rows on the current grid page with commas for the
        /// delete's IN list. It starts at "0", so the empty test never fires and the result always
        /// begins with it. No checked rows give "0", and rows 5 and 7 give "0,5,7", which keeps the
        /// IN list from being empty.
        /// </summary>
        private string CheckCbxDel()
        {
            string CheckCbxDel = "0";
            int intLoop;
            for (intLoop = 0; intLoop < GridView1.Rows.Count; intLoop++)
            {

                GridViewRow gr = (GridViewRow)GridView1.Rows[intLoop];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label cbl = (Label)gr.FindControl("LabVisible");
                if (cb.Checked)
                {
                    if (CheckCbxDel == string.Empty)
                    {
                        CheckCbxDel = cbl.Text.ToString();
                    }
                    else
                    {
                        CheckCbxDel = CheckCbxDel + "," + cbl.Text.ToString();
                    }
                }
            }
            return CheckCbxDel;
        }
        /// <summary>
        /// Same scan as CheckCbxNameDel's neighbours but over LabNameVisible; it starts empty, so
        /// no checked rows give "".
        /// </summary>
        private string CheckCbxNameDel()
        {
            string CheckCbxDel = string.Empty;
            int intLoop;
            for (intLoop = 0; intLoop < GridView1.Rows.Count; intLoop++)
            {

                GridViewRow gr = (GridViewRow)GridView1.Rows[intLoop];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label cbl = (Label)gr.FindControl("LabNameVisible");
                if (cb.Checked)
                {
                    if (CheckCbxDel == string.Empty)
                    {
                        CheckCbxDel = cbl.Text.ToString();
                    }
                    else
                    {
                        CheckCbxDel = CheckCbxDel + "," + cbl.Text.ToString();
                    }
                }
            }
            return CheckCbxDel;
        }
        /// <summary>
        /// Starts empty: one checked row gives its LabVisible id alone, several give a comma list,
        /// and none give "". Show and Update pass this string unchanged as the id query value.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string CheckCbxUpdate = string.Empty;
            int intLoop;
            for (intLoop = 0; intLoop < GridView1.Rows.Count; intLoop++)
            {

                GridViewRow gr = (GridViewRow)GridView1.Rows[intLoop];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label cbl = (Label)gr.FindControl("LabVisible");
                if (cb.Checked)
                {
                    if (CheckCbxUpdate == string.Empty)
                    {
                        CheckCbxUpdate = cbl.Text.ToString();
                    }
                    else
                    {
                        CheckCbxUpdate = CheckCbxUpdate + "," + cbl.Text.ToString();
                    }
                }
            }
            return CheckCbxUpdate;
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortSQL = "";
            //排序方式：DESC、ASC 判断 
            if (this.ViewState["SortDirection"] == null || string.Compare(this.ViewState["SortDirection"].ToString(), "") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            //排序SQL 
            sortSQL = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(sortSQL, CreateMidSql());
            // Saved only after binding, so later paging, search and delete rebinds reuse this
            // order; it still passes through GetOrderBySql each time.
            SortText.Value = sortSQL;
        }

        #region 翻页事件
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // A CommandName that is not an integer makes Convert.ToInt32 throw; the catch then
                // shows the alert without rebinding.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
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
                // A blank box, "0", or a number above PageCount only alerts, and the grid then
                // rebinds on its current page. Non-integer text throws in Convert.ToInt32, and the
                // catch rebinds and alerts. Example: "3" with 5 pages sets PageIndex to 2. "00" or
                // a negative number gets past the string checks, fails the range test below and
                // leaves the page as it was.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > this.GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int pageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        if (pageIndex >= 0 && pageIndex < GridView1.PageCount)
                            GridView1.PageIndex = pageIndex;
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // The delcheck script runs before this postback. The log entry is written whatever the
            // delete removed. The rebind keeps the current filters and order.
            string deid = CheckCbxDel();

            string deSqlStr = "" +
   "  Delete from qp_crm_CaiGouMx  where ID in (" + deid + ")";
            List.ExeSql(deSqlStr);
            List.InsertLog("删除交付计划", "采购交付计划");


            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx_add.aspx");
        }
        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        /// <summary>
        /// A redirect to this page is a fresh GET, so the filters and sort are reset to the page's
        /// defaults.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx.aspx");
        }
}
}
