/*
 * Lists stock-in records from qp_crm_RuKu, joined with warehouse, purchase and supplier. It keeps
 * only records whose purchase Username equals the logged-in user. Every handler rebinds through
 * DataBindToGridview(SortText.Value, CreateMidSql()), so sort and filters carry across postbacks.
 * RowDataBound reads each row's status label to decide whether the edit link and delete button
 * appear. RowCommand deletes a record together with its qp_crm_RuKuMx detail rows. Bindquanxian
 * passes controls to List.QuanXianVis with Session["perstr"] after the first bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.CGGL.RuKu
{
    public partial class RuKu : System.Web.UI.Page
    {
        /// <summary>
        /// Database helper used for every query and for formatting user-supplied values placed into
        /// SQL.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Built in Page_Load and used there to fill the CkId warehouse list.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Returns " and ..." conditions that are appended after the base WHERE of both queries, or
        /// "" when nothing is filled. Biaoti is a substring match (like '%…%'); the other filters
        /// must match exactly.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (CgId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                SqlCreate = SqlCreate + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            if (Biaoti.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Biaoti like '%" + List.GetFormatStr(Biaoti.Text) + "%'";
            }
            if (CkId.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.CkId = '" + List.GetFormatStr(CkId.SelectedValue) + "'";
            }
            // Both ends are required. The datediff tests add rows on either end's calendar day
            // even when their time of day falls outside the between range.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                SqlCreate = SqlCreate + " and ((A.Riqi between '" + List.GetFormatStr(Starttime.Text) + "'"
                    + "and  '" + List.GetFormatStr(Endtime.Text) + "')"
                    + " or datediff(dd,A.Riqi,'" + List.GetFormatStr(Starttime.Text) + "')=0 "
                    + " or datediff(dd,A.Riqi,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return SqlCreate;
        }
        /// <summary>
        /// On first load, CkId is filled before CreateMidSql reads its SelectedValue. Bindquanxian
        /// runs after the grid is bound, so the grid already exists when it is passed to
        /// List.QuanXianVis.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                string sqlkufang = "select * from qp_crm_KuFang ";
                list.Bind_DropDownList_kong(CkId, sqlkufang, "id", "Name");
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }
        /// <summary>
        /// Runs only after the username check. It requires Session["perstr"], because ToString() on
        /// a missing value throws.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "eeee7", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "eeee7", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly","readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";            
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";          
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";          
            btnNext.Attributes["onclick"] = "javascript:return showwait();";            
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// Keeps a posted sort only if it equals " order by X" or " order by X desc" for a
        /// GridView1 column with SortExpression X; otherwise it returns "". This confines ORDER BY
        /// to the grid's own columns.
        /// </summary>
        private string SortClause(string sort)
        {
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                if (!string.IsNullOrEmpty(field.SortExpression))
                {
                    string clause = " order by " + field.SortExpression;
                    if (sort == clause || sort == clause + " desc")
                    {
                        return sort;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Row query and count query share the joins, the IfDel=0 supplier condition and the owner
        /// condition on D.Username. CreateMidSql's fragment is appended to both, so CountsLabel
        /// matches the grid. The pager CommandNames are 1-based page numbers for PagerButtonClick.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            Sqlsort = SortClause(Sqlsort);
            string SqlString = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,B.Name as CkName from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id "
                             + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id "
                             + " inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string Create = SqlString + SqlCreate;
            string allString = "" + Create + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(allString);
            GridView1.DataBind();
            // Keep these joins and conditions identical to SqlString when either changes.
            string allString2 = "select count(A.id) from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id "
            + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id "
             + " inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string Create2 = allString2 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Create2) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString((GridView1.PageIndex + 1));
            btnFirst.CommandName = "1";
            // For example, PageIndex 0 gives Prev "1"; PageIndex 2 of 4 gives Prev "2" and Next
            // "4".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
       
        /// <summary>
        /// Each data row must contain template controls named ShanChu, Lzt, Lid and Label2; if
        /// FindControl returns null, the casts below fail.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton LnkBtnCommand;
                LnkBtnCommand = (LinkButton)e.Row.FindControl("ShanChu");
                LnkBtnCommand.Attributes.Add("onclick", "javascript:return confirm('确认删除此入库单吗')");
                //绑定行内修改选项
                Label Lactivity = (Label)e.Row.FindControl("Lzt");
                Label labID = (Label)e.Row.FindControl("Lid");
                Label Label1 = (Label)e.Row.FindControl("Label2");
                // Status "1" shows an edit link and the delete button. Status "2" hides both. Any
                // other value shows only delete, with no edit link.
                if (Lactivity.Text == "1")
                {
                    // The link carries the row's id from the Lid label to the edit page.
                    Label1.Text = "<a href='RuKu_update.aspx?id=" + labID.Text + "'>修改</a>";
                    LnkBtnCommand.Visible = true;
                }
                else if (Lactivity.Text == "2")
                {
                    Label1.Text = "";
                    LnkBtnCommand.Visible = false;
                }
                else
                {
                    Label1.Text = "";
                    LnkBtnCommand.Visible = true;
                }
            }
        }
        /// <summary>
        /// CommandArgument is converted to int before it enters the SQL, so non-numeric input
        /// throws here. The record row is deleted first, then its detail rows matched by Keyid, and
        /// the grid is rebound with the current sort and filters.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                string SqlString = "delete from qp_crm_RuKu where id='" + id + "'";
                string SqlString2 = "delete from qp_crm_RuKuMx where Keyid='" + id + "'";
                List.ExeSql(SqlString);
                List.ExeSql(SqlString2);
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }
        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flag in ViewState is shared by all columns. Each click flips it,
            // starting with descending, so switching columns does not reset it.
            string sortString = "";

            if (this.ViewState["SortDirection"] == null || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sortString = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(sortString, CreateMidSql());
            // Saved for later paging and search postbacks, which pass SortText.Value back through
            // SortClause.
            SortText.Value = sortString;
        }
        //分页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // Casts the sender to LinkButton and converts its 1-based CommandName to PageIndex.
            // Any failure in the cast, the parse or the rebind ends in the catch's alert.
            try
            {
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        //页码跳转
        protected void Button1_Click1(object sender, EventArgs e)
        {
            // Blank, "0" or a value above PageCount alerts and keeps the page. Text that is not an
            // integer throws and is caught, which rebinds and alerts. A negative number gets past
            // both checks but fails p >= 0, so the page stays unchanged without an alert.
            try
            {
                int p;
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
                        p = int.Parse(GoPage.Text.Trim()) - 1;
                        if (p >= 0 && p < GridView1.PageCount)
                        {
                            GridView1.PageIndex = p;
                        }
                    }
                }
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        /// <summary>
        /// Applies the current filter boxes while keeping PageIndex and the saved sort.
        /// </summary>
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("RuKu_add.aspx");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading by GET discards view state, so the filters, sort flag and page index
            // reset.
            Response.Redirect("RuKu.aspx");
        }
    }
}
