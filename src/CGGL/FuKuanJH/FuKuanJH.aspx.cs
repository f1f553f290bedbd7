/*
 * Lists the session user's payment plans from qp_crm_FuKuanJH with filtering, sorting, custom
 * paging and an amount total, and offers buttons to add, view, edit or delete checked rows. Every
 * rebind goes through DataBindToGridview with two fragments: the order-by clause kept in
 * ViewState["SortText"] and read by SortClause, and the filter that CreateMidSql builds fresh from
 * the search controls. DataBindToGridview runs the list, count and sum queries with the same joins
 * and filter. It then refreshes the page labels and the target page numbers stored in the pager
 * buttons' CommandName. Sorting, paging, jumping to a page, searching and deleting all rebind
 * through it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.CGGL.FuKuanJH
{
    public class FuKuanJH : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox CgName;
        protected TextBox GysName;
        protected DropDownList Huikuan;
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
        protected HtmlInputHidden SortText;
        protected TextBox GysId;
        protected TextBox CpId;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        BindDrowDownList list = null;
        /// <summary>
        /// Builds the filter as a string of " and ..." conditions placed after the base where
        /// clause. An empty control adds nothing, so with every control empty the result is an
        /// empty string and all owned plans are listed.
        /// </summary>
        public string CreateMidSql()
        {
            string MidSql = string.Empty;
            if (CgId.Text != "")
            {
                MidSql = MidSql + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                MidSql = MidSql + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            if (Huikuan.SelectedValue != "")
            {
                MidSql = MidSql + " and [A].Huikuan = '" + List.GetFormatStr(Huikuan.SelectedValue) + "'";
            }
            // The date range filters only when both ends are given; a single date is ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string Start = List.GetFormatStr(Starttime.Text);
                string End = List.GetFormatStr(Endtime.Text);
                // The datediff day checks widen the between test. When End is a bare date, a row
                // at 15:00 on the End day falls outside between, which compares against that day's
                // midnight, but still matches datediff(dd,HuikuanRq,End)=0.
                MidSql = MidSql + " and ((HuikuanRq between '" + Start + "'and  '" + End + "') or datediff(dd,HuikuanRq,'" + Start + "')=0 or datediff(dd,HuikuanRq,'" + End + "')=0)";
            }
            return MidSql;
        }

        /// <summary>
        /// Returns the saved order-by fragment, or an empty string when none is stored, in which
        /// case the queries carry no order by.
        /// </summary>
        private string SortClause()
        {
            object sort = this.ViewState["SortText"];
            return sort == null ? string.Empty : sort.ToString();
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    BindAttribute();
                    // Copies the hidden SortText field into ViewState before the first bind, so
                    // SortClause can read it.
                    this.ViewState["SortText"] = SortText.Value;
                    DataBindToGridview(SortClause(), CreateMidSql());
                    // Button visibility by permission is set after the first bind and only on
                    // first load.
                    Bindquanxian();
                }
            }
        }
        public void Bindquanxian()
        {
            // Each action button is passed to QuanXianVis with its permission code and the
            // session's perstr string. If perstr is missing from the session, ToString throws
            // here.
            List.QuanXianVis(AddData, "eeee4b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "eeee4d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "eeee4c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "eeee4e", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // Edit and view share the updatecheck() client check, delete uses delcheck(), and the
            // go-to-page button uses chkyema(). Each must return true for its postback to happen.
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
            // The base query joins each plan to its purchase order and supplier. It keeps only
            // suppliers with IfDel=0 and orders owned by the session user, and exposes the
            // supplier ZhuJi as GysName and the order Zhuti as CgName for the grid.
            string Sqlstr = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string Sqlstr1 = Sqlstr + SqlCreate;

            string Sql = "";
            //=====================
            Sql = Sqlstr1 + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(Sql);
            GridView1.DataBind();

            //=====================
            string Sqlstr2 = "select count(A.id) from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string Sqlstr3 = Sqlstr2 + SqlCreate;
            // The count uses the same joins and filter as the list, so it counts the matching rows
            // across all pages.
            CountsLabel.Text = "" + List.GetCount(Sqlstr3) + "";
            //============sum
            string sqlhj = "select sum(A.Jine) as AllShuliang from  [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' " + SqlCreate + " ";
            SqlDataReader dr = List.GetList(sqlhj);
            if (dr != null && dr.Read())
            {
                try
                {
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // {0:N} adds group separators and two decimals, so 1234.5 shows as
                        // 1,234.50 under an en-US style culture.
                        AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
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

            if (dr != null)
            {
                dr.Close();
            }
            //================
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Each CommandName holds a 1-based target page. On PageIndex 2 (page 3), prev gets "2"
            // and next gets "4". On the first page, prev stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With one page, next points back to page 1. On the last of several pages, it points
            // one past PageCount.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dtp = e.Row.RowType;

            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            // In data rows, the template labels JfJL and jfid decide the extra cell. When JfJL is
            // "1", Label1 gets a payment link that calls openfkxx with the jfid text; any other
            // value clears it. The casts assume the template contains these labels.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label JfId = (Label)e.Row.FindControl("jfid");
                Label LB = (Label)e.Row.FindControl("Label1");
                if (JfJL.Text == "1")
                {
                    LB.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openfkxx("+JfId.Text+")'><img src=\"/images/r/b.png\" border=0/>付款</a>";
                }
                else { LB.Text = ""; }

            }

        }
        private string CheckCbxDel()
        {

            // Starting from "0" keeps the id list from ever being empty. With no row checked the
            // result is "0"; with checked ids 5 and 9 it is "0,5,9".
            string b = "0";

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox CheckSelect = (CheckBox)row.FindControl("CheckSelect");
                Label LabVisible = (Label)row.FindControl("LabVisible");
                if (CheckSelect.Checked)
                {
                    if (b == "")
                    {
                        b = LabVisible.Text.ToString();
                    }
                    else
                    {
                        b = b + "," + LabVisible.Text.ToString();
                    }
                }
            }

            return b;
        }
        /// <summary>
        /// Runs the same loop over the LabNameVisible labels but starts empty, so two checked rows
        /// give "a,b" and none gives "".
        /// </summary>
        private string CheckCbxNameDel()
        {
            string b = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox CheckSelect = (CheckBox)row.FindControl("CheckSelect");
                Label LabVisible = (Label)row.FindControl("LabNameVisible");
                if (CheckSelect.Checked)
                {
                    if (b == "")
                    {
                        b = LabVisible.Text.ToString();
                    }
                    else
                    {
                        b = b + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return b;
        }
        /// <summary>
        /// Collects the LabVisible ids of checked rows, comma-separated and starting empty. The
        /// result goes straight into the id query string of the view and edit pages, so two checked
        /// rows send "3,7".
        /// </summary>
        private string CheckCbxUpdate()
        {
            string b = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox CheckSelect = (CheckBox)row.FindControl("CheckSelect");
                Label LabVisible = (Label)row.FindControl("LabVisible");

                if (CheckSelect.Checked)
                {
                    if (b == "")
                    {
                        b = LabVisible.Text.ToString();
                    }
                    else
                    {
                        b = b + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return b;
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortExp = "";
            // The direction flips on every click, whatever the column. The first sort is
            // descending and the next ascending, even when a different column is clicked.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else this.ViewState["SortDirection"] = "";

            // e.SortExpression comes from the clicked column's sort expression in the grid markup
            // and is placed after "order by".
            sortExp = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(sortExp, CreateMidSql());

            // The sort is saved to ViewState, which SortClause reads on later postbacks, and also
            // to the hidden field.
            this.ViewState["SortText"] = sortExp;
            SortText.Value = sortExp;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds the 1-based page set by DataBindToGridview, so subtracting one
                // gives the index. A value that fails here lands in the catch, which shows the
                // 没有这么多页 alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortClause(), CreateMidSql());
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
                // Empty input alerts. "0" or a number above PageCount alerts as invalid.
                // Non-numeric text throws in Convert.ToInt32 and goes to the catch, which rebinds
                // and alerts. A negative such as "-2" passes both checks, gives index -3, fails
                // the range test and leaves the page unchanged.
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
                        int PageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        if ((PageIndex >= 0) && (PageIndex < GridView1.PageCount))
                        {
                            GridView1.PageIndex = PageIndex;
                        }
                    }
                }

                // The grid is rebound after every branch that doesn't throw, including those that
                // only alert, so the grid and labels stay filled.
                DataBindToGridview(SortClause(), CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortClause(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortClause(), CreateMidSql());
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string Js = CheckCbxDel();
            // Js always holds at least "0", so the IN list is never empty. Plans whose ID is in
            // the list are deleted, and the grid rebinds with the current sort and filter.
            string sql = "  Delete from qp_crm_FuKuanJH  where ID in (" + Js + ")";
            List.ExeSql(sql);
            List.InsertLog("删除付款计划", "付款计划");
            DataBindToGridview(SortClause(), CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJH_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJH_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJH_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh first load, which drops the filters
            // and the sort held in ViewState.
            Response.Redirect("FuKuanJH.aspx");
        }
    }
}
