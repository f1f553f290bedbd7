/*
 * Lists qp_crm_BaoShun rows only for warehouses whose KcUsername contains the current user name
 * followed by a comma, with filtering, sorting, paging, deletion and a revoke action that returns
 * stock. CreateMidSql builds a filter fragment, and DataBindToGridview appends it to three
 * queries: a quantity total, a row count and the page data. The sort clause is kept in the hidden
 * SortText field across postbacks and is used only when CheckSortText matches it to a GridView1
 * column. Handlers rebind through DataBindToGridview(SortText.Value, CreateMidSql()), so the
 * current filter and sort survive each action.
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

namespace mivetia.KCGL.BaoShun
{
    public partial class BaoShun : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// 生成查询条件的中间语句。
        /// </summary>
        /// <returns>条件</returns>
        public string CreateMidSql()
        {
            // Each filter that is set adds an " and ..." clause, so the result is either empty or
            // starts with " and". That lets it be appended directly after the "where 1=1 ..."
            // queries.
            string SqlCreate = string.Empty;
            if (CkId.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.CkId = '" + List.GetFormatStr(CkId.SelectedValue) + "'";
            }
            if (CpId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            // The date filter applies only when both ends are filled; a single date on its own is
            // ignored.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = List.GetFormatStr(Starttime.Text);
                string end = List.GetFormatStr(Endtime.Text);
                // The datediff checks also match rows whose Riqi falls on the start or end day
                // itself, for example a Riqi at 15:00 on the end date when the end value is
                // midnight of that day.
                SqlCreate = SqlCreate + " and ((Riqi between '" + start + "'and  '" + end + "') or datediff(dd,Riqi,'" + start + "')=0 or datediff(dd,Riqi,'" + end + "')=0)";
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
            }
            else
            {
                if (!IsPostBack)
                {
                    // CHARINDEX finds the user name followed by a comma inside the comma-separated
                    // KcUsername list. For example, "li" in "wang,li," gives position 6, which is
                    // greater than 0.
                    string SQL = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                    // The dropdown is filled with id as the value and Name as the text. An empty
                    // CkId selection leaves the warehouse filter out of CreateMidSql.
                    list.Bind_DropDownList_kong(CkId, SQL, "id", "Name");
                    BindAttribute();
                    // On the first load, SortText.Value is whatever the hidden field starts with.
                    // CheckSortText drops it unless it matches a column.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
               }
            }
        }
        /// <summary>
        /// 权限判断
        /// </summary>
        public void Bindquanxian()
        {      
            // QuanXianVis decides the visibility of both AddData and GridView1 from code "ffff6"
            // and the session permission string. Session["perstr"] must be set, or ToString
            // throws.
            List.QuanXianVis(AddData, "ffff6", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "ffff6", Session["perstr"].ToString());
        }

        /// <summary>
        /// 设置页面属性
        /// </summary>
        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // For each button, the value returned by the client function decides whether the
            // postback goes ahead.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="Sqlsort">排序语句</param>
        /// <param name="SqlCreate">中间语句</param>
        public void DataBindToGridview(string Sqlsort, String SqlCreate)
        {
            // This uses the same warehouse restriction as the dropdown query, so only warehouses
            // listing the user appear.
            string ConSql = "select A.*,B.Mingcheng as CpName,C.Name as CkName from [qp_crm_BaoShun] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " + " inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id " + " where 1=1 and (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0)";
            string Sql = ConSql + SqlCreate;

            // The sum uses the same joins and filter as the list, so the total covers all matching
            // rows across every page, not just the current page.
            string SQLc = "select sum(A.Shuliang) as AllShuliang from [qp_crm_BaoShun] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " + " inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id " + " where 1=1 and CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0 " + SqlCreate + "";
            SqlDataReader read = List.GetList(SQLc);
            if (read != null && read.Read())
            {


                // SUM over no rows yields NULL, which reads as an empty string and is shown as
                // "0.00". Otherwise the "N" format adds grouping and two decimals, e.g. 1234.5
                // becomes "1,234.50" under a culture that uses commas.
                if (read["AllShuliang"].ToString() == "")
                {
                    AllMoney.Text = "0.00";
                }
                else
                {
                    AllMoney.Text = string.Format("{0:N}", read["AllShuliang"]);
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            // The reader is closed before the next query runs.
            if (read != null)
            {
                read.Close();
            }

            string bigSql = "select count(A.id) from [qp_crm_BaoShun] as [A] " + " inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " + " inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id " + " where 1=1 and (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0)";
            CountsLabel.Text = "" + List.GetCount(bigSql + SqlCreate) + "";

            // CheckSortText runs again here, so any SortText value that does not match a column
            // sort simply produces no order by clause.
            string SqlText = "" + Sql + " " + CheckSortText(Sqlsort) + "";
            this.GridView1.DataSource = List.GetGrid_Pages_not(SqlText);
            this.GridView1.DataBind();

            // Pager buttons carry 1-based page numbers in CommandName, and PagerButtonClick
            // subtracts 1. For example, at PageIndex 2 of 5 pages, Prev gets "2", Next gets "4"
            // and Last gets "5".
            this.AllPageLabel.Text = System.Convert.ToString(this.GridView1.PageCount);
            this.CurrentlyPageLabel.Text = System.Convert.ToString(this.GridView1.PageIndex + 1);
            this.btnFirst.CommandName = "1";
            // On the first page, Prev points to page 1 itself.
            this.btnPrev.CommandName = this.GridView1.PageIndex == 0 ? "1" : this.GridView1.PageIndex.ToString();
            // With a single page, Next also points to page 1.
            this.btnNext.CommandName = this.GridView1.PageCount == 1 ? this.GridView1.PageCount.ToString() : (this.GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = this.GridView1.PageCount.ToString();

        }

        /// <summary>
        /// 排序语句只接受GridView1列中定义的排序字段
        /// </summary>
        private string CheckSortText(string sortText)
        {
            // An empty or null sort means no order by clause at all.
            if (string.IsNullOrEmpty(sortText))
            {
                return string.Empty;
            }
            foreach (DataControlField column in GridView1.Columns)
            {
                if (string.IsNullOrEmpty(column.SortExpression))
                {
                    continue;
                }
                // Only two exact forms are accepted, " order by X" and " order by X desc", which
                // are the forms GridView1_Sorting builds.
                string basic = " order by " + column.SortExpression;
                if (sortText == basic || sortText == basic + " desc")
                {
                    return sortText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 绑定GRIDVIEW时产生的事件
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            // Header and data rows both get hover colour scripts.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ////    将删除时的确认信息加在客户端
                LinkButton ideButton4 = (LinkButton)e.Row.FindControl("ShanChu");
                ideButton4.Attributes.Add("onclick", "javascript:return confirm('确认删除此报损单吗')");
                LinkButton CheXiao = (LinkButton)e.Row.FindControl("CheXiao");
                CheXiao.Attributes.Add("onclick", "javascript:return confirm('确认撤消此报损单吗')");
                Label Lzt = (Label)e.Row.FindControl("Lzt");
                Label Lid=(Label)e.Row.FindControl("Lid");
                Label XiuGai = (Label)e.Row.FindControl("Label2");
                // When Lzt is "1", the row shows an edit link to BaoShun_update.aspx and the
                // revoke button, and hides delete. Any other value shows only delete and clears
                // the edit link.
                if (Lzt.Text == "1")
                {
                    XiuGai.Text = "<a href='BaoShun_update.aspx?id="+Lid.Text+"'>修改</a>";
                    ideButton4.Visible = false;
                    CheXiao.Visible = true;
                }
                else
                {
                    XiuGai.Text = "";
                    ideButton4.Visible = true;
                    CheXiao.Visible = false;
                }
                
            }
        }

        ///// <summary>
        ///// 行数据的相关操作
        ///// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            ///// 删除相应资料的操作
            if (e.CommandName == "ShanChu")
            {
                ////  取出在TemplateField中绑定的相关列
                int id = Convert.ToInt32(e.CommandArgument);
                // CommandArgument is converted to an int first, so only a numeric id reaches the
                // statement.
                String ConSql = "delete from qp_crm_BaoShun where id='" + id + "'";
                List.ExeSql(ConSql);
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }

            if (e.CommandName == "CheXiao")
            {
                ////  取出在TemplateField中绑定的相关列
                int id = Convert.ToInt32(e.CommandArgument);
                string cons = "Update qp_crm_BaoShun  " + "Set Zhuangtai='2'  where id='" + id + "'";

                // Only a row still at Zhuangtai '1' is revoked. Revoking the same id a second time
                // finds no row and changes nothing, so stock is not returned twice.
                string constring6 = "select Shuliang,CpId,CkId from qp_crm_BaoShun where id='" + id + "' and Zhuangtai='1'";
                SqlDataReader read = List.GetList(constring6);
                if(read!=null&&read.Read())
                {                   
                    // The status is set to '2' before the stock tables are touched.
                    List.ExeSql(cons);
                    string SQLa = "select Shuliang from qp_crm_KuFangLB where CkId='" + read["CkId"].ToString() + "' and CpId='" + read["CpId"].ToString() + "'";
                    SqlDataReader Shuju = List.GetList(SQLa);
                    // If qp_crm_KuFangLB already has a row for this warehouse and product, its
                    // Shuliang grows by the reported amount, e.g. 40 + 5 = 45. Otherwise a new row
                    // is inserted holding that amount.
                    if (Shuju.Read())
                    {
                        String sql1 = "Update qp_crm_KuFangLB  " + "Set Shuliang=Shuliang+" + read["Shuliang"].ToString() + "  where CkId='" + read["CkId"].ToString() + "' and CpId='" + read["CpId"].ToString() + "'";
                        List.ExeSql(sql1);

                    }
                    else
                    {
                        String sql1 = "insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values ('" + read["CpId"].ToString() + "','" + read["ShuLiang"].ToString() + "','" + read["CkId"].ToString() + "')";
                        List.ExeSql(sql1);
                    }
                    Shuju.Close();
                    // Updatelsz records the revoke against this id with code "13" and the
                    // BaoShun_lsz page path.
                    List.Updatelsz("13", "/KCGL/BaoShun/BaoShun_lsz.aspx", id.ToString());
                }
                if (read != null)
                {
                    read.Close();
                }
                // The grid is rebound whether or not a row was revoked.
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
           
        }

        /// <summary>
        /// 选取数据
        /// </summary>
        private string CheckCbxDel()
        {
            // Starting from "0" means the result always begins with "0". For example, checking ids
            // 3 and 7 gives "0,3,7", and no selection gives "0".
            string IdText = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dr = GridView1.Rows[i];
                CheckBox CheckSelect = (CheckBox)dr.FindControl("CheckSelect");
                Label LabVisible = (Label)dr.FindControl("LabVisible");
                if (CheckSelect.Checked == true)
                {
                    if (IdText == "")
                    {
                        IdText = LabVisible.Text.ToString();
                    }
                    else
                    {
                        IdText = IdText + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return IdText;
        }

        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible texts of the checked rows with commas, and returns an empty
            // string when nothing is checked.
            string IdText = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dr = GridView1.Rows[i];
                CheckBox CheckSelect = (CheckBox)dr.FindControl("CheckSelect");
                Label LabVisible = (Label)dr.FindControl("LabNameVisible");
                if (CheckSelect.Checked == true)
                {
                    if (IdText == "")
                    {
                        IdText = LabVisible.Text.ToString();
                    }
                    else
                    {
                        IdText = IdText + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return IdText;
        }
        private string CheckCbxUpdate()
        {
            // Joins the LabVisible ids of the checked rows, e.g. "3,7", and returns an empty
            // string when none are checked. ShowData_Click passes this string to
            // BaoShun_show.aspx.
            string IdText = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dr = GridView1.Rows[i];
                CheckBox CheckSelect = (CheckBox)dr.FindControl("CheckSelect");
                Label LabVisible = (Label)dr.FindControl("LabVisible");
                if (CheckSelect.Checked == true)
                {
                    if (IdText == "")
                    {
                        IdText = LabVisible.Text.ToString();
                    }
                    else
                    {
                        IdText = IdText + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return IdText;
        }

        /// <summary>
        /// GridView1的标题头的排序操作
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortText = "";
            //ASC升序;DESC降序
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else this.ViewState["SortDirection"] = "";
            sortText = CheckSortText(" order by " + e.SortExpression + this.ViewState["SortDirection"]);
            this.DataBindToGridview(sortText, CreateMidSql());

            // The checked clause is stored so that paging, searching and row actions keep the same
            // order.
            SortText.Value = sortText;
        }

        /// <summary>
        /// 帮定数据翻页操作
        /// </summary>
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // CommandName is 1-based. A non-numeric value or a negative index throws and ends
                // in the alert.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        /// <summary>
        /// 跳转按把按钮操作
        /// </summary>
        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            try
            {
                // The alerts for blank or out-of-range input do not stop execution; the code below
                // still rebinds. The page moves only when 1 ≤ page ≤ PageCount, e.g. "3" of 5
                // pages gives index 2, while "9" leaves the page unchanged.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                int a;
                if (GoPage.Text.Trim() != "")
                {
                    a = int.Parse(GoPage.Text.Trim()) - 1;
                    if (!(a < 0 || a >= this.GridView1.PageCount))
                    {
                        this.GridView1.PageIndex = a;

                    }
                }
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Non-numeric input throws in Convert or Parse; the catch block rebinds at the
                // current page before alerting.
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            this.DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoShun_add.aspx");
        }


        protected void ShowData_Click(object sender, EventArgs e)
        {
            // Passes the comma-joined ids of the checked rows to the detail page.
            Response.Redirect("BaoShun_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoShun.aspx");
        }
    }
}
