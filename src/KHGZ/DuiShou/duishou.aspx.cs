/*
 * Lists competitor entries tied to the signed-in user's customers in a paged, sortable grid,
 * filtered by name, customer id and a capability category, and routes add, view, edit and delete
 * actions. Rows appear only when their customer's IfDel is 0 and its Username equals the session
 * username. Each refresh calls DataBindToGridview with the sort kept in the hidden SortText field
 * and the filter from CreateMidSql. That call also sets the record count, the page labels and the
 * pager CommandName values. The checkbox helpers read ids from the bound rows for delete, view and
 * edit.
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
using ixvetro.Public;

namespace mivetia.KHGZ.DuiShou
{
    public class DuiShou : System.Web.UI.Page
    {
        //页面控件
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Zhuti;
        protected TextBox KhName;
        protected DropDownList Nengli;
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
        /// <summary>
        /// Carries the current order-by clause between postbacks, so later rebinds keep the last
        /// sort.
        /// </summary>
        protected HtmlInputHidden SortText;
        /// <summary>
        /// Customer id filter. It is matched exactly, unlike the name box, which is matched as a
        /// substring.
        /// </summary>
        protected TextBox KhId;

        //类的初始化
        private Db List = new Db();
        private ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// SQL中间部分
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            // Conditions are added only for non-empty inputs, and each starts with " and". Name
            // "abc" with capability 12 gives " and A.Mingcheng like '%abc%' and A.Nengli = '12'".
            if (Zhuti.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Mingcheng like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (KhId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            if (Nengli.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.Nengli = '" + List.GetFormatStr(Nengli.SelectedValue) + "'";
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
                if (!this.IsPostBack)
                {
                    BindAttribute();//绑定按钮属性
                    // CreateMidSql reads Nengli here, before Bind_DropDownList_kong fills it
                    // below, so the first grid uses whatever Nengli holds at this point.
                    DataBindToGridview(SortText.Value, CreateMidSql());//绑定数据
                    Bindquanxian(); //绑定权限控制
                    //绑定下拉列表框
                    string NengliQuery = "select * from qp_crm_DataFile where type=15 and ifdel=0";
                    // Capability options are type 15 rows of qp_crm_DataFile with ifdel 0, using
                    // id as the value and Name as the text, which is what the A.Nengli condition
                    // compares against.
                    list.Bind_DropDownList_kong(Nengli, NengliQuery, "id", "Name");
                }
            }
        }


        //绑定权限
        public void Bindquanxian()
        {
            // Each action button is paired with its own code, which QuanXianVis checks against the
            // session's perstr string. Session perstr must be set, or ToString throws.
            List.QuanXianVis(AddData, "bbbb5b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "bbbb5d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "bbbb5c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "bbbb5e", Session["perstr"].ToString());
        }

        /// <summary>
        /// 绑定按钮属性
        /// </summary>
        public void BindAttribute()
        {
            // KhName is read-only in the browser and is not part of the filter; CreateMidSql uses
            // KhId instead.
            KhName.Attributes.Add("readonly", "readonly");
            // Pressing Enter in the name box clicks SearchData and returns false, so the form is
            // not submitted a second way.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            // Edit, view and delete return the result of their client checks, so a false result
            // cancels the postback.
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";

            //下面是分页的五个按钮的JS
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }


        /// <summary>
        /// 绑定GridView
        /// </summary>
        /// <param name="Sqlsort">排序用的是字段+desc或子段+asc</param>
        /// <param name="SqlCreate">调用CreateMidSql中间部分创建Sql语句</param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty string, or "order by <name>" with an optional " desc", is accepted,
            // where the name is made of word characters, dots and brackets; anything else becomes
            // an empty sort. " order by Mingcheng desc" passes, while a two-column list is
            // dropped.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^\s*(order by [\w\.\[\]]+( desc)?)?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            //筛选出限制条件
            string Sql = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Mingcheng,A.KhId,A.Baojia,A.Nengli,B.Name as NengliName,C.ZhuJiJc as KhName from [qp_crm_DuiShou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Nengli] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string SqlSelect = Sql + SqlCreate;
            //筛选出当前显示的记录
            string SqlQuery = "" + " " + SqlSelect + " " + Sqlsort + "";//SQL具体的查询句子
            GridView1.DataSource = List.GetGrid_Pages_not(SqlQuery);
            GridView1.DataBind();
            //获得总记录条数
            string Sqlcountall = "select count(A.id) from [qp_crm_DuiShou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Nengli] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string Sqlcountall_1 = Sqlcountall + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Sqlcountall_1) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            this.btnFirst.CommandName = "1";
            // CommandName holds 1-based page numbers. On page 3 (PageIndex 2), Prev gets "2" and
            // Next gets "4". Prev stays "1" on the first page, and Next is "1" when there is a
            // single page.
            this.btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            this.btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover handlers; footer and pager rows are left
            // alone.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                //鼠标经过颜色变化，鼠标移出GridView之后颜色不变；
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }


        //获取选中的复选框名字Id，并用逗号组合string///////(多选)
        private string CheckCbxDel()
        {
            // Starting at "0" means each checked id is appended after a comma. Rows with ids 5 and
            // 7 checked give "0,5,7", and none checked gives "0", which keeps the IN list in
            // DelData_Click non-empty.
            string Num = "0";//获取删除的对应ID号
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow SelectedRow = GridView1.Rows[i];
                // Each row template must contain CheckSelect and LabVisible controls, and the id
                // is taken from the label's text.
                CheckBox cbx = (CheckBox)SelectedRow.FindControl("CheckSelect");
                Label lb = (Label)SelectedRow.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (Num == "")
                    {
                        Num = lb.Text.ToString();
                    }
                    else
                    {
                        Num = Num + "," + lb.Text.ToString();
                    }
                }
            }

            return Num;
        }

        //获取选中的复选框名字Id，并用逗号组合string///////(多选)
        private string CheckCbxNameDel()
        {
            // Builds the same kind of list from the LabNameVisible labels but without a leading
            // value, so two checked rows give "a,b".
            string creatNum = string.Empty;//获取选中用户对应的name
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow SelectedRow = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)SelectedRow.FindControl("CheckSelect");
                Label lb = (Label)SelectedRow.FindControl("LabNameVisible");
                if (cbx.Checked == true)
                {
                    if (creatNum == "")
                    {
                        creatNum = lb.Text.ToString();
                    }
                    else
                    {
                        creatNum = creatNum + "," + lb.Text.ToString();
                    }
                }
            }

            return creatNum;
        }

        //获取选中的复选框名字Id，并用逗号组合string///////(单选)
        private string CheckCbxUpdate()
        {
            // Every checked row is included, so two checked rows give "5,7" and none gives an
            // empty string, which is passed into the view or edit URL as it is.
            string UpdateNum = string.Empty;//获取修改，查看的对应ID号
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow SelectedRow = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)SelectedRow.FindControl("CheckSelect");
                Label lb = (Label)SelectedRow.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (UpdateNum == "")
                    {
                        UpdateNum = lb.Text.ToString();
                    }
                    else
                    {
                        UpdateNum = UpdateNum + "," + lb.Text.ToString();
                    }
                }
            }

            return UpdateNum;
        }


        /// <summary>
        /// 排序的使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            // One ViewState key serves all columns, so the direction flips on each sort click:
            // first " desc", then empty (ascending), then " desc" again.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";

            Sqlsort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(Sqlsort, CreateMidSql());
            // SortText is written after binding, so later paging, searching and deleting reuse
            // this order.
            SortText.Value = Sqlsort;
        }


        //上一页下一页链接按钮翻页方法
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // CommandName is the 1-based page number set in DataBindToGridview, so subtracting
                // 1 gives the index. A parse or binding error lands in the catch, which only shows
                // an alert.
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
                int page;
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
                        // With 5 pages, "3" sets PageIndex 2. A negative entry such as "-1" passes
                        // the check above but gives page -2 here, fails the range test and leaves
                        // the page unchanged.
                        page = int.Parse(GoPage.Text.Trim()) - 1;
                        if (page >= 0 && page < GridView1.PageCount)
                        {
                            GridView1.PageIndex = page;
                        }
                    }

                }
                // Every path that does not throw rebinds, so the labels and pager stay in step
                // with PageIndex.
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
        //删除Sql
        protected void DelData_Click(object sender, EventArgs e)
        {

            string check_Num = CheckCbxDel();
            // check_Num starts with "0", so the statement runs even when no box is checked. The
            // ids come from the rows that were bound, which are already limited to the user's
            // customers.
            string del_Sql = "  Delete from qp_crm_DuiShou  where ID in (" + check_Num + ")";
            List.ExeSql(del_Sql);//执行删除SQL语句
            List.InsertLog("删除竞争对手", "竞争对手");
            // Rebinding afterwards refreshes the grid and count with the current filter and sort.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        //添加一个新记录
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("DuiShou_add.aspx");
        }
        //查看记录
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The checked ids are appended unencoded; with several rows checked, the id parameter
            // holds a comma-separated list.
            Response.Redirect("DuiShou_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        //修改记录
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("DuiShou_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        /// <summary>
        /// Redirecting loads the page afresh, which drops the filters, the sort and the page
        /// number.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            //刷新本页面
            Response.Redirect("DuiShou.aspx");
        }




    }
}
