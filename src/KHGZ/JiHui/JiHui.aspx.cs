/*
 * Lists qp_crm_JiHui records that belong to customers owned by the logged-in user, with filtering,
 * sorting, paging, and add, show, update and delete actions. CreateMidSql turns the filter fields
 * into extra AND clauses. DataBindToGridview appends those clauses and an optional order-by to
 * both the list query and a matching count query, then refreshes the paging labels and the pager
 * buttons' target pages. The current sort clause is kept in the hidden SortText field, so paging,
 * searching and deleting all reuse it. Selections are read from the CheckSelect checkbox and the
 * hidden labels in each grid row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
namespace mivetia.KHGZ.JiHui
{
    public class JiHui : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Zhuti;
        protected TextBox KhName;
        protected DropDownList Zhuangtai;
        protected DropDownList Jieduan;
        protected TextBox Starttime;
        protected TextBox Endtime;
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

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Assigned in Page_Load from the Db helper, so it is null until then.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Each non-empty filter adds one clause starting with " and ", so the result can be
        /// appended straight after the base WHERE. With no filters it returns an empty string.
        /// </summary>
        public string CreateMidSql()
        {
            string MidSqlStr = string.Empty;

            if (Zhuti.Text != "")
            {
                MidSqlStr += " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (KhId.Text != "")
            {
                MidSqlStr += " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            if (Jieduan.SelectedValue != "")
            {
                MidSqlStr += " and A.Jieduan = '" + List.GetFormatStr(Jieduan.SelectedValue) + "'";
            }
            if (Zhuangtai.SelectedValue != "")
            {
                MidSqlStr += " and A.Zhuangtai = '" + List.GetFormatStr(Zhuangtai.SelectedValue) + "'";
            }
            DateTime StartDate, EndDate;
            // The date filter applies only when both boxes are filled and both parse; otherwise it
            // is dropped without notice. A row matches if QdRiqi lies between the two instants or
            // falls on the same calendar day as either one. The datediff checks keep rows later in
            // the day on the end date, which between alone would exclude when the end parses as
            // midnight.
            if ((Starttime.Text != "") && (Endtime.Text != "") && DateTime.TryParse(Starttime.Text, out StartDate) && DateTime.TryParse(Endtime.Text, out EndDate))
            {
                // The invariant culture and fixed ISO-style pattern keep the SQL literal the same
                // whatever the server's culture settings.
                string StartStr = StartDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                string EndStr = EndDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                MidSqlStr = MidSqlStr + " and ((QdRiqi between '" + StartStr + "'and  '" + EndStr + "') or datediff(dd,QdRiqi,'" + StartStr + "')=0 or datediff(dd,QdRiqi,'" + EndStr + "')=0)";
            }
            return MidSqlStr;
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Built before the session check on every request, because the first-load branch uses
            // it to fill the Jieduan list.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Only on first load: later requests keep the grid and lists through view state
                // and rebind from the event handlers.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                    string strsql = "select * from qp_crm_DataFile where type=14 and ifdel=0";
                    // Fills the Jieduan filter from qp_crm_DataFile entries of type 14 whose ifdel
                    // flag is 0.
                    list.Bind_DropDownList_kong(Jieduan, strsql, "id", "Name");
                }
            }
        }



        public void Bindquanxian()
        {
            // Each action button is paired with its own permission code and checked against the
            // session's permission string. Session["perstr"] must be set here, or ToString throws.
            List.QuanXianVis(AddData, "bbbb3b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "bbbb3d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "bbbb3c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "bbbb3e", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // These boxes are readonly in the browser, so the user cannot type into them directly.
            KhName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // Enter in the subject box clicks the search button and cancels the normal form
            // submit.
            this.Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            this.SearchData.Attributes["onclick"] = "javascript:return showwait();";
            this.AddData.Attributes["onclick"] = "javascript:return showwait();";
            this.UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            this.DelData.Attributes["onclick"] = "javascript:return delcheck();";
            this.ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            this.Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }


        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty string or " order by <column>" with an optional " desc" passes;
            // anything else, null included, is replaced by no sorting. Example: " order by
            // A.QdRiqi desc" passes, while " order by id; x" fails because ';' and the space after
            // it are outside the allowed characters.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            // Single quotes are doubled so the username stays inside its SQL string literal.
            string UserName = Convert.ToString(Session["username"]).Replace("'", "''");
            // Keeps only customers owned by the current user whose IfDel is 0. The Jieduan name
            // comes from qp_crm_DataFile, the customer short name from qp_crm_Customer, and JdTl
            // counts the days from JdShijian to now.
            string tmpSql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.KhId,A.QdRiqi,A.Keneng,A.Jieduan,A.Zhuangtai,A.Jieduan,datediff(dd,JdShijian,getdate()) as JdTl,B.Name as JieduanName,C.ZhuJiJc as KhName from [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + UserName + "'";

            string sSql = tmpSql + SqlCreate;
            string strsql = "" + sSql + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strsql);
            GridView1.DataBind();
            // Repeats the same joins, owner filter and extra clauses so the total matches the
            // listed rows.
            string cSql = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + UserName + "'";
            string cstrsql = cSql + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(cstrsql) + "";
            // PageCount and PageIndex are read after DataBind, so they reflect the grid's own
            // paging of the bound rows.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            // Pager buttons carry their 1-based target page in CommandName, which PagerButtonClick
            // reads. Example: at page index 2 of 5, Prev gets "2" and Next gets "4"; on the first
            // page Prev stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next points to page 1.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if((e.Row.RowType==DataControlRowType.Header)||(e.Row.RowType==DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            
        }

        /// <summary>
        /// Builds the id list for the delete statement, starting from "0" so the IN list is never
        /// empty. Only checked rows whose hidden label parses as an integer are added. Example:
        /// checking rows with ids 5 and 9 gives "0,5,9".
        /// </summary>
        private string CheckCbxDel()
        {
            string sb = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label LabVisible = (Label)gr.FindControl("LabVisible");
                int IdValue;
                if (cb.Checked && int.TryParse(LabVisible.Text.Trim(), out IdValue))
                {
                    if (sb == "")
                        sb = IdValue.ToString();
                    else
                        sb = sb + "," + IdValue.ToString();

                }
            }
            return sb;
        }
        /// <summary>
        /// Joins the hidden names of checked rows with commas and returns an empty string when
        /// nothing is checked.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string sb = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label LabNameVisible = (Label)gr.FindControl("LabNameVisible");
                if (cb.Checked)
                {
                    if (sb == "")
                        sb = LabNameVisible.Text.ToString();
                    else
                        sb = sb + "," + LabNameVisible.Text.ToString();

                }
            }
            return sb;
        }
        /// <summary>
        /// Collects the raw label text of checked rows, comma-separated, for the show and update
        /// redirects. Unlike CheckCbxDel, it starts empty and does not check that the text is
        /// numeric.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string sb = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label LabVisible = (Label)gr.FindControl("LabVisible");
                if (cb.Checked)
                {
                    if (sb == "")
                        sb = LabVisible.Text.ToString();
                    else
                        sb = sb + "," + LabVisible.Text.ToString();

                }
            }
            return sb;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sort = "";
            // The direction toggles on each sort click whatever the column: the first click gives
            // descending, the next ascending, and so on.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";

            // DataBindToGridview discards this clause unless the sort expression matches its
            // allowed pattern.
            Sort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(Sort, CreateMidSql());
            // Saved after binding so later paging, searching and deletes reuse the same order.
            SortText.Value = Sort;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number, so subtracting 1 gives the zero-based
                // index. A non-numeric value falls into the catch, which shows an alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            try
            {
                // Empty text and "0" are rejected with alerts, and so is a number above PageCount.
                // Non-numeric text throws in Convert.ToInt32 and is handled by the catch, which
                // still rebinds.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if ((GoPage.Text.Trim().ToString() == "0")
                || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int index = int.Parse(GoPage.Text.Trim()) - 1;
                        // Negative numbers pass the checks above but are ignored here, leaving the
                        // current page unchanged.
                        if (index > -1 && index < GridView1.PageCount)
                        {
                            GridView1.PageIndex = index;
                        }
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
        protected void SearchData_Click(object sender, System.EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void DelData_Click(object sender, System.EventArgs e)
        {
            // Always holds at least "0", so the IN clause stays valid; with nothing checked it
            // matches only id 0.
            string id = CheckCbxDel();


            string strsql = "  Delete from qp_crm_JiHui  where ID in (" + id + ")";

            List.ExeSql(strsql);
            // The log entry is written after the statement however many rows it removed.
            List.InsertLog("删除销售机会", "销售机会");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void AddData_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("JiHui_add.aspx");
        }
        protected void ShowData_Click(object sender, System.EventArgs e)
        {
            // Several checked rows produce a comma-separated id in the query string. The
            // client-side updatecheck attached to this button runs before the postback.
            Response.Redirect("JiHui_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("JiHui_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("JiHui.aspx");
        }
    }
}
