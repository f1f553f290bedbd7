/*
 * Lists the signed-in user's customers whose IfDel is 1, with name, stage and date filters,
 * sorting, paging, and actions on checked rows. CreateMidSql builds AND clauses that
 * DataBindToGridview appends to both the row query and the count query. Every handler rebinds
 * through that method with the sort text kept in the hidden SortText field. UpdateData_Click sets
 * IfDel to 0 and DelData_Click deletes rows, both using the id list from CheckCbxDel, and the
 * rebind after either one drops those rows from the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.Customer
{
    public partial class HsCustomer : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        public string CreateMidSql()
        {
            string Strsql = string.Empty;


            if (Name.Text != "")
            {
                // The name filter is a contains match, with % wrapped around the text on both
                // sides.
                Strsql = Strsql + " and A.Name like '%"+List.GetFormatStr(Name.Text)+"%'";
            }
            if (JieDuan.SelectedValue != "")
            {
                Strsql = Strsql + " and JieDuan = '" + List.GetFormatStr(JieDuan.SelectedValue) + "'";
            }
            // Both dates are needed. The datediff checks keep rows whose SetTimes falls later in
            // the day on a boundary date, which BETWEEN alone would miss on the end date.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = List.GetFormatStr(Starttime.Text);
                string end = List.GetFormatStr(Endtime.Text);
                Strsql = Strsql + " and ((SetTimes between '" + start + "'and  '" + end + "') or datediff(dd,SetTimes,'" + start + "')=0 or datediff(dd,SetTimes,'" + end + "')=0)";
            }
            return Strsql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (this.Page.IsPostBack == false)
            {
                // The stage list is bound before the grid, so on the first bind CreateMidSql
                // already reads the dropdown's initial selection.
                string sqlJieDuan = "select * from qp_crm_DataFile where type=8 and ifdel=0";
                list.Bind_DropDownList_kong(JieDuan, sqlJieDuan, "id", "Name");
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                // Passes GridView1 and DelData to List.QuanXianVis with a code and
                // Session["perstr"]. Calling ToString on that session value throws
                // NullReferenceException if the key is absent.
                Bindquanxian();
            }
        }

        public void Bindquanxian()
        {
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            List.QuanXianVis(GridView1, "aaaa7c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "aaaa7e", Session["perstr"].ToString());
        }
        
        public void BindAttribute()
        {
            // Enter in the name box clicks SearchData through document.all and returns false to
            // cancel the key's default action.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return _del();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// Allows only "order by", one column name and an optional " desc", which is the shape
        /// GridView1_Sorting builds. Anything else returns an empty string, so no ORDER BY is
        /// added.
        /// </summary>
        private static string SortSql(string sort)
        {
            if (string.IsNullOrEmpty(sort)) return string.Empty;
            return Regex.IsMatch(sort, @"^\s*order by [\w\.\[\]]+( desc)?$", RegexOptions.IgnoreCase) ? sort : string.Empty;
        }

        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            Sqlsort = SortSql(Sqlsort);
            // The two inner joins to qp_crm_DataFile supply the stage and kind names. A customer
            // whose JieDuan or ZhongLei has no matching row is therefore left out of both the list
            // and the count.
            string sqlwhere = "select A.id,A.Name,A.ZhuJiJc,A.JieDuan,A.ZhongLei,A.SetTimes,A.UpdateTimes,B.Name as JieDuanName,C.Name as ZhongLeiName from [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=1 and A.Username='" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "'";

            string Strsql = sqlwhere + SqlCreate;
            string sql = "" + Strsql + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
            // The count repeats the row query's FROM, WHERE and filter text, so CountsLabel
            // matches what the grid pages through.
            string sqlAll = "select count(A.id) from  [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id  inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=1 and A.Username='" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "'";

            string SqlAll = sqlAll + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SqlAll) + "";

            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            // CommandName stores the 1-based target page: on page 2 of 4, Prev gets "1", Next "3"
            // and Last "4".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            string Id = CheckCbxDel();
            // Only rows with IfDel 1 are listed, so setting it to 0 removes the checked customers
            // from this grid on the rebind. The id list from CheckCbxDel begins with 0, so with
            // nothing checked the statement reads IN (0).
            string sql = " update qp_crm_Customer set IfDel='0' where  ID in (" + Id + ")";
            List.ExeSql(sql);
            List.InsertLog("删除客户信息", "我的客户回收站");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        ///<summary>
        ///删除
        ///</summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string Id = CheckCbxDel();
            // DELETE removes the checked rows from qp_crm_Customer outright, and the list is again
            // built by CheckCbxDel.
            string sql = " delete from qp_crm_Customer where  ID in (" + Id + ")";
            List.ExeSql(sql);
            List.InsertLog("删除客户信息", "我的客户回收站");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        /// <summary>
        /// 得到选中checkbox的namevisible列的值
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Starting from "0" keeps the IN list from being empty. Checked rows then append their
            // LabVisible text, so checking ids 12 and 30 gives "0,12,30". Only text that parses as
            // a long is appended.
            string Id = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                // The row template has to contain CheckSelect and LabVisible. If either is
                // missing, the cast yields null and the property access throws.
                CheckBox cbx = (System.Web.UI.WebControls.CheckBox)gr.FindControl("CheckSelect");
                Label RealnameVisible = (System.Web.UI.WebControls.Label)gr.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    long rowId;
                    if (!long.TryParse(RealnameVisible.Text.Trim(), out rowId))
                    {
                        continue;
                    }
                    if (Id == "")
                    {
                        Id = RealnameVisible.Text.ToString();
                    }
                    else
                    {
                        Id = Id + "," + RealnameVisible.Text.ToString();
                    }

                }
            }
            return Id;
        }

        /// <summary>
        /// 得到选中checkbox的namevisible列的值
        /// </summary>
        /// <returns></returns>
        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible text of checked rows with commas. The result is empty when
            // nothing is checked, and the text is not checked for numbers.
            string RealName = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cbx = (System.Web.UI.WebControls.CheckBox)gr.FindControl("CheckSelect");
                Label NameVisible = (System.Web.UI.WebControls.Label)gr.FindControl("LabNameVisible");
                if (cbx.Checked == true)
                {
                    if (RealName == "")
                    {
                        RealName = NameVisible.Text.ToString();
                    }
                    else
                    {
                        RealName = RealName + "," + NameVisible.Text.ToString();
                    }

                }
            }
            return RealName;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        private string CheckCbxUpdate()
        {
            // Joins LabVisible text like CheckCbxDel, but with no leading 0 and no parse check, so
            // it returns an empty string when nothing is checked.
            string Id = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cbx = (System.Web.UI.WebControls.CheckBox)gr.FindControl("CheckSelect");
                Label RealnameVisible = (System.Web.UI.WebControls.Label)gr.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (Id == "")
                    {
                        Id = RealnameVisible.Text.ToString();
                    }
                    else
                    {
                        Id = Id + "," + RealnameVisible.Text.ToString();
                    }

                }
            }
            return Id;
        }


        /// <summary>
        /// 排序
        /// </summary>
        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            string sExpression = "";
            // The direction flips on every sort click, whatever the column, and the first click
            // sorts descending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sExpression = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            // The expression is stored in SortText after binding, so later paging and search
            // postbacks reuse it.
            DataBindToGridview(sExpression, CreateMidSql());
            SortText.Value = sExpression;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A CommandName that is not a number ends in the alert, and no rebind happens.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch { Response.Write("<script language='javascript'>alert('没有这么多页！');</script>"); }

        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Every path rebinds. Text that is not a number throws in Convert.ToInt32 and is
                // caught. A negative entry such as -1 gives i = -2 and leaves PageIndex as it was.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                    else
                        if (GoPage.Text.Trim() != "")
                        {
                            int i = int.Parse(GoPage.Text.Trim()) - 1;
                            if (i >= 0 && i < GridView1.PageCount)
                            {
                                GridView1.PageIndex = i;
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

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Applies the current filters while keeping the current PageIndex.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // A fresh GET resets the filters, sort and paging.
            Response.Redirect("HsCustomer.aspx");
        }
    }
}
