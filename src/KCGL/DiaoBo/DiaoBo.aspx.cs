/*
 * Lists qp_crm_DiaoBo records joined with their qp_crm_ChangPin product and two qp_crm_KuFang
 * rows, showing only rows where the session user name plus a comma appears in the KcUsername of
 * either KuFang row. CreateMidSql turns the dropdowns, the CpId box and the date range into an SQL
 * fragment that every rebind appends. The current sort clause is kept in the hidden SortText
 * field, so paging, search and row commands all reuse it. DataBindToGridview fills the grid, a
 * Shuliang total, the row count and the pager. Row commands either delete a record or set its
 * Zhuangtai to 3 and reverse its quantity in qp_crm_KuFangLB, then rebind.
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

namespace mivetia.KCGL.DiaoBo
{
    public class DiaoBo : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected DropDownList DrCkId;
        protected DropDownList DcCkId;
        protected TextBox CpName;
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
        protected TextBox CpId;

        /// <summary>
        /// Runs every query and statement on this page, and is also passed to the dropdown binder
        /// in Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Stays null until Page_Load creates it on each request, so nothing may use it before
        /// that.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null; 

        //查询整理
        public string CreateMidSql()
        {
            // Each condition starts with " and " so it can follow the base "where 1=1 and (...)"
            // clause; with no filter set the result is empty and the base query runs unfiltered.
            string strCreate = string.Empty;
            if (DrCkId.SelectedValue != "")
            {
                strCreate = strCreate + " and A.DrCkId = '" + DrCkId.SelectedValue + "'";
            }
            if (DcCkId.SelectedValue != "")
            {
                strCreate = strCreate + " and A.DcCkId = '" + DcCkId.SelectedValue + "'";
            }
            if (CpId.Text != "")
            {
                strCreate = strCreate + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            // The date filter applies only when both boxes are filled; a single filled box is
            // ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // The datediff(dd,...)=0 tests also match rows on the same calendar day as either
                // bound, including rows with a time of day on the end date, which a between
                // against a date-only end value would exclude. Single quotes are doubled so the
                // literal stays closed.
                strCreate = strCreate + " and ((Riqi between '" + Starttime.Text.Replace("'", "''") + "'" + "and  '" +
                   Endtime.Text.Replace("'", "''") + "') or datediff(dd,Riqi,'" + Starttime.Text.Replace("'", "''") + "')=0 or datediff(dd,Riqi,'" + Endtime.Text.Replace("'", "''") + "')=0)";
            }
            return strCreate;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
           // Created on every request, including postbacks.
           list = new ixvetro.Public.BindDrowDownList(List); 
            // Without a session user, the script alerts and sends the parent frame to the login
            // page, and Response.End stops the request before any binding.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Runs on first load only; on postbacks the dropdowns, attributes and permissions
                // rely on view state. Both dropdowns list the same KuFang table, with id as value
                // and Name as text.
                if (!this.Page.IsPostBack)
                {
                    string tsql1 = "select * from qp_crm_KuFang";
                    list.Bind_DropDownList_kong(DrCkId, tsql1, "id", "Name");
                    string tsql2 = "select * from qp_crm_KuFang";
                    list.Bind_DropDownList_kong(DcCkId, tsql2, "id", "Name");
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                }
            }
        }
        //权限控制
        public void Bindquanxian()
        {
            // Assumes Session["perstr"] is set whenever username is, because ToString is called on
            // it directly; the same "ffff5" key governs both the add button and the grid.
            List.QuanXianVis(AddData, "ffff5", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "ffff5", Session["perstr"].ToString());
        }
        //脚本
        public void BindAttribute()
        {
            // Readonly is set only in the rendered HTML; the server still reads whatever Text is
            // posted.
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // These buttons post back only if showwait() returns true; the go-to-page button uses
            // chkyema() instead.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        //绑定
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Accepts only an empty sort or " order by <column>" with an optional " desc", where
            // the column uses letters, digits, _, ., [ or ]. Anything else, including null, falls
            // back to no ordering: " order by A.Riqi desc" passes, but " order by Riqi; x" becomes
            // "".
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^( order by [A-Za-z0-9_\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }

            // CHARINDEX(user + ',', KcUsername) > 0 keeps a row if the user is listed for the
            // DrCkId store (C) or the DcCkId store (D). For example, user "ab" against "cd,ab,"
            // finds position 4.
            string SqlStr = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName,C.Name as DrCkName, D.Name as DcCkName from [qp_crm_DiaoBo] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " + " inner join [qp_crm_KuFang] as [C] on [A].[DrCkId] = [C].id " +
           " inner join [qp_crm_KuFang] as [D] on [A].[DcCkId] = [D].id where 1=1 and (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0 " +
           " or CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',D.KcUsername) > 0)";
            string SqlCmd = SqlStr + SqlCreate;

            // Uses the same joins, visibility test and filters as the list, so the total covers
            // every matching row, not just the current page.
            string AllSqlCmd = "select sum(A.Shuliang) as AllShuliang from [qp_crm_DiaoBo] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
          " inner join [qp_crm_KuFang] as [C] on [A].[DrCkId] = [C].id " + " inner join [qp_crm_KuFang] as [D] on [A].[DcCkId] = [D].id where 1=1 and" +
          " (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0 " +
          " or CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',D.KcUsername) > 0) " + SqlCreate + "";
            //合计统计
            SqlDataReader rd = List.GetList(AllSqlCmd);
            // SUM yields NULL when no rows match, which reads as an empty string here and shows
            // "0.00". Otherwise {0:N} gives two decimals with grouping, for example 1234.5 becomes
            // "1,234.50" under a culture that groups with commas.
            if (rd != null && rd.Read())
            {
                if (rd["AllShuliang"].ToString() == "")
                {
                    AllMoney.Text = "0.00";
                }
                else
                {
                    AllMoney.Text = string.Format("{0:N}", rd["AllShuliang"]);
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            if (rd != null)
            {
                rd.Close();
            }

            // The sort clause must come last, after the filter fragment.
            string sqlstr = "" + SqlCmd + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sqlstr);
            GridView1.DataBind();


            // The count uses the same joins and filters, so CountsLabel shows the total across all
            // pages.
            string OldSql = "select count(A.id) from [qp_crm_DiaoBo] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
         " inner join [qp_crm_KuFang] as [C] on [A].[DrCkId] = [C].id " + " inner join [qp_crm_KuFang] as [D] on [A].[DcCkId] = [D].id where 1=1 and" +
          " (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0 " +
          " or CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',D.KcUsername) > 0)";

            string SqlCount = OldSql + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SqlCount) + "";

            // The labels are 1-based: PageIndex 0 is shown as page 1.
            AllPageLabel.Text = System.Convert.ToString(this.GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            // CommandName holds the 1-based target page that PagerButtonClick reads. On PageIndex
            // 2 of 5 pages, prev is "2", next is "4" and last is "5"; on the first page prev stays
            // "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        //GridView绑定
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType type = e.Row.RowType;
            // Hover handlers go on the header and data rows only, so pager and footer rows are
            // left alone.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                // ShanChu and CheXiao must exist in every data row's template; each click asks for
                // confirmation before posting back.
                LinkButton myDel = (LinkButton)e.Row.FindControl("ShanChu");
                myDel.Attributes.Add("onclick", "javascript:return confirm('确认删除此调拨单吗')");

                LinkButton myCancle = (LinkButton)e.Row.FindControl("CheXiao");
                myCancle.Attributes.Add("onclick", "javascript:return confirm('确认撤消此调拨单吗')");

                // Lzt holds the record's state and Lid its id; Label1 and Label2 receive the raw
                // link HTML.
                Label lblState_ = (Label)e.Row.FindControl("Lzt");
                Label lblState = (Label)e.Row.FindControl("Lid");
                Label lblStateLimitGrv = (Label)e.Row.FindControl("Label1");
                Label Lblshanchu = (Label)e.Row.FindControl("Label2");
                // Each branch returns, so exactly one applies. State "1" gets execute and edit
                // links plus delete; "2" gets only cancel; "4" gets execute plus cancel; "5" and
                // any other value, including the "3" set by cancel, get only delete.
                if (lblState_.Text == "1")//提交状态
                {
                    lblStateLimitGrv.Text = "<a href='DiaoBo_zhixing.aspx?id=" + lblState.Text + "'>执行</a>";
                    Lblshanchu.Text = "<a href='DiaoBo_update.aspx?id=" + lblState.Text + "'>修改</a>";
                    myDel.Visible = true;
                    myCancle.Visible = false;
                    return;
                }
                if (lblState_.Text == "2")//执行状态
                {
                    lblStateLimitGrv.Text = "";
                    Lblshanchu.Text = "";
                    myDel.Visible = false;
                    myCancle.Visible = true;
                    return;
                }
                if (lblState_.Text == "4")
                {
                    lblStateLimitGrv.Text = "<a href='DiaoBo_zhixing.aspx?id=" + lblState.Text + "'>执行</a>";
                    Lblshanchu.Text = "";
                    myDel.Visible = false;
                    myCancle.Visible = true;
                    return;
                }
                if (lblState_.Text == "5")
                {
                    lblStateLimitGrv.Text = "";
                    Lblshanchu.Text = "";
                    myDel.Visible = true;
                    myCancle.Visible = false;
                    return;
                }
                else
                {
                    lblStateLimitGrv.Text = "";
                    Lblshanchu.Text = "";
                    myDel.Visible = true;
                    myCancle.Visible = false;
                    return;
                }
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The argument goes through ToInt32, so only a number reaches the SQL; the rebind
            // keeps the current sort and filters.
            if (e.CommandName == "ShanChu")//删除
            {
                int id = System.Convert.ToInt32(e.CommandArgument);
                string strDelete = "delete from qp_crm_DiaoBo where id='" + id + "'";
                List.ExeSql(strDelete);
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            if (e.CommandName == "CheXiao")//撤消
            {
                int id = System.Convert.ToInt32(e.CommandArgument);
                // The Zhuangtai<>'3' test means a record that is already cancelled returns no row,
                // so a repeated cancel does not move stock twice.
                string sql = "select Shuliang,DrCkId,DcCkId,CpId from qp_crm_DiaoBo where id='" + id + "' and Zhuangtai<>'3'";
                SqlDataReader DorC = List.GetList(sql);
                if (DorC != null && DorC.Read())
                {
                    // The status is marked first, then the quantity is added back to the DcCkId
                    // store and taken off the DrCkId store.
                    string strDelete = "Update qp_crm_DiaoBo  Set Zhuangtai='3'  where id='" + id + "'";
                    List.ExeSql(strDelete);
                    // If no KuFangLB row exists for the DcCkId store and this product, one is
                    // inserted with the record's Shuliang. For example, with Shuliang 5, a DcCkId
                    // stock of 20 becomes 25.
                    string sqlselect = "select Shuliang from qp_crm_KuFangLB where CkId='" + DorC["DcCkId"].ToString() + "' and CpId='" + DorC["CpId"].ToString() + "'";
                    SqlDataReader cxsl = List.GetList(sqlselect);
                    if (cxsl.Read())
                    {
                        string sqlstr = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang+" + DorC["Shuliang"].ToString() + "" +
                      "  where CkId='" + DorC["DcCkId"].ToString() + "' and CpId='" + DorC["CpId"].ToString() + "'";
                        List.ExeSql(sqlstr);
                    }
                    else
                    {
                        string sqlinsert = "insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values " +
                "('" + DorC["CpId"].ToString() + "','" + DorC["Shuliang"].ToString() + "','" + DorC["DcCkId"].ToString() + "')";
                        List.ExeSql(sqlinsert);
                    }
                    cxsl.Close();
                    List.Updatelsz("10", "/KCGL/DiaoBo/DiaoBo_lsz.aspx", id.ToString());
                    // There is no existence check for the DrCkId store; if no row matches, the
                    // update changes nothing. Otherwise a stock of 30 with Shuliang 5 becomes 25.
                    string sqlstr1 = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + DorC["Shuliang"].ToString() + "" +
                     "  where CkId='" + DorC["DrCkId"].ToString() + "' and CpId='" + DorC["CpId"].ToString() + "'";
                    List.ExeSql(sqlstr1);
                    List.Updatelsz("9", "/KCGL/DiaoBo/DiaoBo_lsz.aspx", id.ToString());

                }
                // The reader is closed whether or not a row was read, then the grid is rebound.
                if (DorC != null)
                {
                    DorC.Close();
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }

        //判断CheckBox都选中的字符串
        private string CheckCbxDel()
        {
            // Starting at "0" means strDel is never empty, so each checked id is appended after
            // it: checked rows 7 and 9 give "0,7,9", and none gives "0".
            string strDel = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
                {
            GridViewRow gvr = GridView1.Rows[i];
            CheckBox ckb = (CheckBox)gvr.FindControl("CheckSelect");
            Label ckv = (Label)gvr.FindControl("LabVisible");
                if (ckb.Checked == true)
                {
                    if (strDel == "")
                    {
                        strDel = ckv.Text.ToString();
                    }
                    else
                    {
                        strDel = strDel + "," + ckv.Text.ToString();
                    }
                }
            }
            return strDel;
        }
        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible text of checked rows with commas, and returns empty when no
            // row is checked.
            string strDel = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox ckb = (CheckBox)gvr.FindControl("CheckSelect");
                Label ckv = (Label)gvr.FindControl("LabNameVisible");
                if (ckb.Checked == true)
                {
                    if (strDel == "")
                    {
                        strDel = ckv.Text.ToString();
                    }
                    else
                    {
                        strDel = strDel + "," + ckv.Text.ToString();
                    }
                }
            }
            return strDel;
        }
        private string CheckCbxUpdate()
        {
            // Same as above but with LabVisible ids and no leading value: checked rows 7 and 9
            // give "7,9".
            string strUpdate = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvr = GridView1.Rows[i];
                CheckBox ckb = (CheckBox)gvr.FindControl("CheckSelect");
                Label ckv = (Label)gvr.FindControl("LabVisible");
                if (ckb.Checked == true)
                {
                    if (strUpdate == "")
                    {
                        strUpdate = ckv.Text.ToString();
                    }
                    else
                    {
                        strUpdate = strUpdate + "," + ckv.Text.ToString();
                    }
                }
            }
            return strUpdate;
        }

        //GridView点击表头排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            String SortStr = "";
            // The direction flips on every click, whatever the column: the first click sorts
            // descending and the next sorts ascending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else
                ViewState["SortDirection"] = "";
            // If SortExpression does not fit the pattern checked in DataBindToGridview, the grid
            // binds unsorted.
            SortStr = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(SortStr, CreateMidSql());
            // Stored after binding so that later postbacks reuse the same order.
            SortText.Value = SortStr;
        }

        //GridView换页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number. A conversion or paging exception is
                // caught and reported as a missing page.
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
                // An empty page still falls through to the rebind below after the alert.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else if (GoPage.Text.Trim() != "")
                {
                    int Pagenum = int.Parse(GoPage.Text.Trim()) - 1;
                    if ((Pagenum >= 0) && (Pagenum < GridView1.PageCount))
                    {
                        GridView1.PageIndex = Pagenum;
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The grid is rebound even on bad input, so the page still shows data.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        //查找
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Applies the current filters and sort while keeping the current PageIndex.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        //新增
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("DiaoBo_add.aspx");
        }

        //查看
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // With several rows checked, the id is a comma list such as "7,9"; with none, it is
            // empty.
            Response.Redirect("DiaoBo_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading with a plain request clears the filters, sort and page, because Page_Load
            // then takes the first-load path.
            Response.Redirect("DiaoBo.aspx");
        }
    }
}
