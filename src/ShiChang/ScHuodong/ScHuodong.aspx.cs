/*
 * Search and list page for market activity rows in qp_crm_ScHuodong, each joined to its type name
 * in qp_crm_DataFile. CreateMidSql turns the search controls into an "and ..." filter.
 * DataBindToGridview applies that filter to three queries: a fee total, the grid rows and a row
 * count. The current sort clause is kept in the SortText hidden field, so search, paging,
 * go-to-page and delete all rebind with the same filter and order. Checked rows are read back from
 * template controls, either to delete them or to pass their ids to the show and update pages.
 */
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




namespace mivetia.ShiChang.ScHuodong
{
    public partial class ScHuodong : System.Web.UI.Page
    {

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;



        //修改Sql语句

        public string CreateMidSql()
        {
            // Each non-empty control adds one "and" condition. With every control empty, the
            // result is "", which leaves the "where 1=1" queries unfiltered.
            string SqlCreate = string.Empty;
            if (Zhuti.Text != "")
            {
                SqlCreate += " and Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (Didian.Text != "")
            {
                SqlCreate += " and Didian like '%" + List.GetFormatStr(Didian.Text) + "%'";
            }
            if (LeiXing.SelectedValue != "")
            {
                SqlCreate += " and LeiXing = '" + List.GetFormatStr(LeiXing.SelectedValue) + "'";
            }
            // The date filter applies only when both bounds are set. BETWEEN alone would miss a
            // row that falls on the end day after midnight, such as end day 15:00. The
            // datediff(dd)=0 tests match any time on the start day or the end day.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = Starttime.Text.Replace("'", "''");
                string end = Endtime.Text.Replace("'", "''");
                SqlCreate += " and ((Shijian between '" + start + "'and  '" + end + "') or datediff(dd,Shijian,'" + start + "')=0 or datediff(dd,Shijian,'" + end + "')=0)";
            }
            return SqlCreate;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);


            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }



            if (this.Page.IsPostBack == false)
            {
                // LeiXing is filled with the type 27 rows before the first bind, because
                // CreateMidSql reads LeiXing.SelectedValue.
                string sql = "select * from qp_crm_DataFile where type=27 and ifdel=0";
                list.Bind_DropDownList_kong(LeiXing, sql, "id", "Name");



                BindAttribute();

                // On the first request SortText is still empty, so the grid starts in the
                // database's default order.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }

        }
        public void Bindquanxian()
        {
            // The date boxes are made read-only, so their values can only come from client script.
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // Each command button is passed to List.QuanXianVis with its own code and the session
            // perstr string.
            List.QuanXianVis(AddData, "jjjj2b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "jjjj2d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "jjjj2c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "jjjj2e", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            // Pressing Enter in either search box clicks SearchData on the client and returns
            // false, so the form is not also submitted by default.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            Didian.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";

            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // A false return from these client functions stops the postback before the server
            // handler runs.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        //绑定GridView
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty value or "order by <column>[ desc]" is allowed, where the column uses
            // word characters, dots or brackets. For example, " order by A.Shijian desc" passes,
            // and anything else becomes "".
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^\s*(order by [\w\.\[\]]+( desc)?)?\s*$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }

            string sql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.LeiXing,A.Didian,A.Feiyong,A.Shijian,D.Name as ZyLeibieName from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1";

            string sql2 = sql + SqlCreate;
            // The fee total uses the same joins and filter as the grid, so AllMoney always sums
            // exactly the rows being listed, across all pages.
            string sql3 = "select sum(A.Feiyong) as AllShuliang from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1" + SqlCreate + " ";


            SqlDataReader PstrList = List.GetList(sql3);

            if (PstrList != null && PstrList.Read())
            {
                try
                {
                    // The N format adds group separators and two decimals, so 1234.5 shows as
                    // "1,234.50" under a comma-grouping culture. A formatting exception or a
                    // missing row both give "0.00".
                    AllMoney.Text = string.Format("{0:N}", PstrList["AllShuliang"]);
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

            if (PstrList != null)
            {
                PstrList.Close();
            }



            string Sqlmid = "";
            Sqlmid += ""; //一定有一个空
            Sqlmid += sql2;
            Sqlmid += " ";
            Sqlmid += Sqlsort;
            Sqlmid += "";

            // The sort clause goes after the filter, so it becomes the final ORDER BY of the
            // query.
            GridView1.DataSource = List.GetGrid_Pages_not(Sqlmid);
            GridView1.DataBind();



            string Sqlstr;
            string alistr;
            Sqlstr = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where 1=1";
            alistr = Sqlstr + SqlCreate;

            // The count uses the same filter, so CountsLabel is the total number of matching rows,
            // not the number of rows on this page.
            CountsLabel.Text = "" + List.GetCount(alistr) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString((GridView1.PageIndex + 1));

            btnFirst.CommandName = "1";
            // Pager CommandNames hold 1-based page numbers, which PagerButtonClick turns back into
            // an index. On the third page (PageIndex 2), Prev gets "2" and Next gets "4", while on
            // the first page Prev stays "1".
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {


            // Both data rows and the header row get the hover colour handlers.
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }

        }
        private string CheckCbxDel()
        {
            // The list starts as "0", so the empty-string branch is never taken. Checked ids 5 and
            // 9 give "0,5,9", and no checked rows gives "0", so the IN list always has at least
            // one value. Labels that are not whole numbers are skipped.
            string SelVal = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow grow = GridView1.Rows[i];
                CheckBox Ckbox = (CheckBox)grow.FindControl("CheckSelect");
                Label LabVisible = (Label)grow.FindControl("LabVisible");
                if (Ckbox.Checked == true)
                {
                    long rowId;
                    if (!long.TryParse(LabVisible.Text.Trim(), out rowId))
                    {
                        continue;
                    }
                    if (SelVal == "")
                    {
                        SelVal = rowId.ToString();
                    }
                    else
                    {
                        SelVal = SelVal + "," + rowId.ToString();
                    }
                }
            }
            return SelVal;
        }

        //取得DataGrid选中的检查项目名称
        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible text of every checked row with commas, and gives "" when no
            // row is checked.
            string SelVal = String.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow grow = GridView1.Rows[i];
                CheckBox Ckbox = (CheckBox)grow.FindControl("CheckSelect");
                Label LabVisible = (Label)grow.FindControl("LabNameVisible");
                if (Ckbox.Checked == true)
                {
                    if (SelVal == "")
                    {
                        SelVal = LabVisible.Text.ToString();
                    }
                    else
                    {
                        SelVal = SelVal + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return SelVal;
        }

        //取得DataGrid的修改
        private string CheckCbxUpdate()
        {
            // Unlike CheckCbxDel, this keeps the raw label text and starts empty. No checked rows
            // give "", and two checked rows give a list such as "5,9".
            string SelVal = String.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow grow = GridView1.Rows[i];
                CheckBox Ckbox = (CheckBox)grow.FindControl("CheckSelect");
                Label LabVisible = (Label)grow.FindControl("LabVisible");
                if (Ckbox.Checked == true)
                {
                    if (SelVal == "")
                    {
                        SelVal = LabVisible.Text.ToString();
                    }
                    else
                    {
                        SelVal = SelVal + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return SelVal;
        }

        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // There is one direction for all columns, so it flips on every sort click even when
            // the column changes. The first click sorts descending.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
                ViewState["SortDirection"] = " desc";
            else
                ViewState["SortDirection"] = "";
            // Stored in SortText after the bind, so later paging and search reuse it.
            // DataBindToGridview drops the clause unless it matches the order-by pattern.
            Sqlsort = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(Sqlsort, CreateMidSql());


            //   //隐藏域svalue ；下一页时用
            SortText.Value = Sqlsort;
        }
        //上一页下一页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is a 1-based page number. A value that is not a number throws and
                // shows the alert instead of binding.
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
                int intPage;

                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        intPage = int.Parse(this.GoPage.Text.Trim()) - 1;

                        if (intPage >= 0 && intPage < GridView1.PageCount)
                        {

                            GridView1.PageIndex = intPage;
                        }
                    }
                }

                // Rebinds on every path, including after an alert, so the grid is never left empty
                // by this postback.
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
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string idstr;
            idstr = CheckCbxDel();
            string Sqlstr;
            // idstr always starts with 0, so with no rows checked this becomes "IN (0)". The log
            // entry is written whether or not any row was actually removed.
            Sqlstr = "  Delete from qp_crm_ScHuodong  where ID in (" + idstr + ")";
            List.ExeSql(Sqlstr);
            List.InsertLog("删除市场活动", "市场活动");
            // Rebinding reuses the current sort and filter, so the page keeps showing the same
            // view after the delete.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("ScHuodong_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The comma-joined ids of all checked rows are passed as id.
            Response.Redirect("ScHuodong_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("ScHuodong_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh request, which clears the search
            // controls and the stored sort.
            Response.Redirect("ScHuodong.aspx");
        }
    }

}
