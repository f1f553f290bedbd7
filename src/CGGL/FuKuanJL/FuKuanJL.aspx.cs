/*
 * Lists the current user's payment records with filters, sorting, paging, an amount total and
 * batch actions. Every path that shows rows goes through DataBindToGridview. That method combines
 * a fixed join, the filter clauses from CreateMidSql and a sort string checked by CheckSortOrder,
 * then fills the grid, the record count, the total and the pager. The active sort is kept in the
 * hidden SortText field and the sort direction in ViewState, so paging, searching and deleting
 * reuse the last sort. The checkbox helpers turn the ticked rows into comma-separated id lists for
 * the delete statement and for the show and update pages.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.CGGL.FuKuanJL
{
    public class FuKuanJL : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox CgName;
        protected TextBox GysName;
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
        protected TextBox CgId;

        /// <summary>
        /// List runs every query, count and log call on this page; list is rebuilt from it on each
        /// request.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        //SQL中整合      
        public string CreateMidSql()
        {
            // Each filter adds its own " and ..." clause, so the result is empty when no box is
            // filled. The same string is appended right after the base WHERE in all three queries
            // of DataBindToGridview.
            string midsql = string.Empty;
            if (CgId.Text != "")
            {
                midsql = midsql + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                midsql = midsql + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            // The date range applies only when both ends are set. BETWEEN alone would miss a
            // payment at 15:00 on the end day when the end box holds a bare date, so the
            // datediff(dd, ...)=0 checks also take in any record on the same calendar day as
            // either end.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                midsql = midsql + " and ((HuikuanRq between '" + List.GetFormatStr(Starttime.Text) + "'" + "and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,HuikuanRq,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,HuikuanRq,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return midsql;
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
                      // SortText is empty on the first GET, so the grid starts unsorted;
                      // Bindquanxian runs after the first binding.
                      BindAttribute();
                      DataBindToGridview(SortText.Value, CreateMidSql());
                      Bindquanxian();
                  }
              }
        }
         /// <summary>
        /// 绑定权限
        /// </summary>
        public void Bindquanxian()
        {
            // Session["perstr"] must be set, because a missing value makes ToString throw. Each
            // button is passed to QuanXianVis with its own code and that session string.
            List.QuanXianVis(AddData, "eeee5b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "eeee5d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "eeee5c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "eeee5e", Session["perstr"].ToString());
        }
        /// <summary>  
        /// 绑定页面属性
        /// </summary>  
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            //分页
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
       
        /// <summary>
        /// GridView绑定函数
        /// </summary>
        /// <param name="Sqlsort">string 排序</param>
        /// <param name="SqlCreate">string 查询条件</param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The base query keeps only payments whose order belongs to the session user and whose
            // supplier has IfDel=0. The count and sum below repeat the same joins and WHERE, so
            // the labels match the grid.
            string presql = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"'";//编写SQL语句之前
            string presql1 = presql + SqlCreate;
            string nowsql;          //编写SQL语句之后
            // The filter clauses come before the sort, and a sort is added only when
            // CheckSortOrder accepts it.
            nowsql = "" + presql1 + " " + CheckSortOrder(Sqlsort) + "";
            //分页
            GridView1.DataSource = List.GetGrid_Pages_not(nowsql);
            GridView1.DataBind();
            //计算记录总数
            string checkselect;                         //搜索
            checkselect = "select count(A.id) from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"'";
            nowsql = checkselect + SqlCreate;
            // The count covers every matching record, not just the rows on the current grid page.
            CountsLabel.Text = "" + List.GetCount(nowsql) + "";
            string mysql;     //计算
            // The sum uses the same filters as the grid, so the total follows the search boxes.
            mysql = "select sum(A.Jine) as AllShuliang from  [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' " + SqlCreate + " ";
            //条件过滤求和

            SqlDataReader rs = List.GetList(mysql);
            if (rs != null && rs.Read())
            {
                try
                {
                    // SUM returns NULL when no row matches, which reads back as an empty string
                    // and is shown as 0.00. Otherwise {0:N} adds group separators and two
                    // decimals; under an en-US culture, 12345.6 becomes 12,345.60.
                    if (rs["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", rs["AllShuliang"]);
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
            if (rs != null)
            {
                rs.Close();
            }
            //统计可用数量
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            //分页         
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number for PagerButtonClick. With PageIndex 2 (page
            // 3 of 5), Prev gets "2", Next "4" and Last "5"; on the first page Prev stays "1".
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : ((GridView1.PageIndex).ToString());
            // Next is PageIndex+2 unless there is a single page, so on page 5 of 5 it holds "6",
            // and with one page it holds "1".
            btnNext.CommandName = (GridView1.PageCount == 1) ? (GridView1.PageCount).ToString() : ((GridView1.PageIndex + 2).ToString());
            btnLast.CommandName = (GridView1.PageCount).ToString();
        }
        /// <summary>
        /// 排序语句只接受列表中列的排序表达式
        /// </summary>
        private string CheckSortOrder(string order)
        {
            // SortText posts back from the browser, so the order string is kept only if it is
            // exactly " order by X" or " order by X desc", where X is some column's
            // SortExpression. For a column sorted on Jine, " order by Jine desc" passes; anything
            // else, including an empty value, gives no ORDER BY.
            if (string.IsNullOrEmpty(order))
            {
                return "";
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                if (!string.IsNullOrEmpty(field.SortExpression) && (order == " order by " + field.SortExpression || order == " order by " + field.SortExpression + " desc"))
                {
                    return order;
                }
            }
            return "";
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            // Both header and data rows get the hover colour handlers; footer and pager rows do
            // not.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            { 
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label jfid = (Label)e.Row.FindControl("jfid");
                Label Label1 = (Label)e.Row.FindControl("Label1");
                // Only rows whose JfJL label reads "1" get a link that calls openfpxx with the
                // row's jfid; other rows have Label1 cleared. Every data row template must hold
                // JfJL, jfid and Label1, or FindControl returns null and the property access
                // throws.
                if (JfJL.Text == "1")
                {
                    Label1.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openfpxx(" + jfid.Text + ")'><img src=\"/images/r/b.png\" border=0/>开票</a>";                    
                }
                else
                {
                    Label1.Text = "";
                }
            }
         
        }
        /// <summary>
        /// 检查被选中的目录数量 删除
        /// </summary>

        private string CheckCbxDel()
        {
            //当前选择行数为"0"
            string Cbx = "0";
            //检查Gridview中所有行，采用重复循环检查Gridview中所有行的状态
            int i = 0;
            // Cbx starts as "0", so the list is never empty. With rows 5 and 9 ticked it returns
            // "0,5,9", and with none ticked it returns "0", which keeps the IN list in
            // DelData_Click valid.
            while (i < GridView1.Rows.Count)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label labvisible = (Label)row.FindControl("LabVisible");
                //检查行如果被选中则被选中行数加一
                if (cbx.Checked)
                {
                    if (Cbx == "")
                    {
                            Cbx = int.Parse(labvisible.Text.Trim()).ToString();
                    }
                    else
                    {
                        // Each LabVisible text goes through int.Parse, so only integers reach the
                        // delete statement; a non-numeric value throws FormatException.
                        Cbx = Cbx + "," + int.Parse(labvisible.Text.Trim()).ToString();
                    }
                }
                i++;
            }
            return Cbx;
        }
        /// <summary>
        /// 检查被选中的目录数量 删除 判断了可删除项
        /// </summary>

        private string CheckCbxNameDel()
        {
            //当前选择行数为"0"
            string cbx = string.Empty;
            //检查Gridview中所有行，采用重复循环检查Gridview中所有行的状态
            int i = 0;
            // Joins the LabNameVisible text of each ticked row with commas, in grid order; with
            // nothing ticked it returns an empty string.
            while (i < GridView1.Rows.Count)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbxname = (CheckBox)row.FindControl("CheckSelect");
                Label labnamevisible = (Label)row.FindControl("LabNameVisible");
                //检查行如果被选中则被选中行数加一
                if (cbxname.Checked)
                {
                    if (cbx == "")
                    {
                        cbx = labnamevisible.Text.ToString();
                    }
                    else
                    {
                        cbx = cbx + "," + labnamevisible.Text.ToString();
                    }
                    
                }
                i++;
            }
            return cbx;
        }
        /// <summary>
        /// 检查被选中的目录数量 修改
        /// </summary>

        private string CheckCbxUpdate()
        {
            //当前选择行数为"0"
            string Cbx = string.Empty;
            //检查Gridview中所有行，采用重复循环检查Gridview中所有行的状态
            int i = 0;
            // Unlike CheckCbxDel, this list starts empty and copies the LabVisible text as it is.
            // Nothing ticked gives an empty id, and two ticked rows give a value such as "5,9".
            while (i < GridView1.Rows.Count)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label labvisible = (Label)row.FindControl("LabVisible");
                //检查行如果被选中则被选中行数加一
                if (cbx.Checked)
                {
                    if (Cbx == "")
                    {
                        Cbx = labvisible.Text.ToString();
                    }
                    else
                    {
                        Cbx = Cbx + "," + labvisible.Text.ToString();
                    }                  
                }
                i++;
            }
            return Cbx;
        }

        //gridview绑定，排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string order = "";
            // The direction toggles on every sort click, whichever column was clicked: the first
            // click sorts descending and the next one ascending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";

            }
            else
                this.ViewState["SortDirection"] = "";
            // The expression comes from the clicked column, so CheckSortOrder accepts this string
            // again when it is read back from SortText.
            order = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(order, CreateMidSql());
            // Storing the order in SortText lets paging, search and delete reuse it on later
            // postbacks.
            SortText.Value = order;            
        }

        ///数据分页库翻页
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // CommandName is a 1-based page number, so "3" selects PageIndex 2. A non-numeric
                // name, a negative index or a failure while rebinding lands in the catch, which
                // only writes an alert.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

        }
        //GOTO跳转事件拉

        protected void Button1_Click1(object sender, EventArgs e)
        {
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
                // The grid is bound again on every path, including after the alerts.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        /// <summary>
        /// 搜索
        /// </summary>
   
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Search applies the current filter boxes and keeps the current PageIndex and sort.
            DataBindToGridview(SortText.Value, CreateMidSql()); 
        }
        /// <summary>
        /// 删除部分
        /// </summary>

        protected void DelData_Click(object sender, EventArgs e)
        {
            string Sql_Str;
            // With nothing ticked the statement becomes "ID in (0)", so the SQL stays valid.
            string mycbx = CheckCbxDel();
            Sql_Str = "  Delete from qp_crm_FuKuanJL  where ID in (" + mycbx + ")";
            List.ExeSql(Sql_Str);
            List.InsertLog("删除付款记录", "付款记录");
            // Rebinding after the delete refreshes the grid, count and total with the same filters
            // and sort.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        /// <summary>
        /// 增加
        /// </summary>
           
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJL_add.aspx");
        }
        /// <summary>
        /// 查看
        /// </summary>

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The id value is the comma-separated list from CheckCbxUpdate, or empty when nothing
            // is ticked.
            Response.Redirect("FuKuanJL_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        /// <summary>
        /// 修改
        /// </summary>

        protected void UpdateData_Click(object sender, EventArgs e)
        {
               Response.Redirect("FuKuanJL_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself makes a fresh GET, so the filters, sort and page go
            // back to their first-load state.
            Response.Redirect("FuKuanJL.aspx");
        }
    }
}
