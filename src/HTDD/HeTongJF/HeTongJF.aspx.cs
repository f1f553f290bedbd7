/*
 * Lists rows of qp_crm_HeTongJF, joined to product, contract and customer, in a sortable and paged
 * GridView. Every query, admin included, is limited to customers whose Username equals the session
 * username. CreateMidSql builds " and ..." filter fragments from the search controls, and
 * DataBindToGridview appends them to a list query and a matching count query. Each handler rebinds
 * through that pair, using the sort kept in SortText.Value. A checkbox column selects rows: the
 * CheckCbx methods gather the Label texts of checked rows into comma lists, which the delete
 * statement and the show and update redirects use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace mivetia.HTDD.HeTongJF
{
    public partial class HeTongJF : System.Web.UI.Page
    {
        /// <summary>
        /// Every query, row count, string formatting, log entry and permission check on this page
        /// goes through this Db instance.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();//实例化公用类
        /// <summary>
        /// Page_Load creates this on each request by wrapping List.
        /// </summary>
        private ixvetro.Public.BindDrowDownList list = null;//绑定下拉列表

        /// <summary>
        /// 组合SQL语句
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            // This stays empty when no filter is set, and each fragment begins with " and " to
            // extend the base where clause.
            string strwhere = string.Empty;


            if (HtDd.Text != "")
            {

                // The text is passed through List.GetFormatStr before it is put between quotes.
                strwhere = strwhere + " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }
            //客户id
            if (KhId.Text != "")
            {

                // This filters on the customer of the joined contract (D).
                strwhere = strwhere + " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }

            //交付产品
            if (CpId.Text != "")
            {

                // This filters delivery rows by product id.
                strwhere = strwhere + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }

            // The range applies only when both dates are filled in; quotes are doubled in each.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = Starttime.Text.Replace("'", "''");
                string end = Endtime.Text.Replace("'", "''");
                // The between test is on full datetimes. The datediff(dd,...)=0 terms also take
                // any ShijianJh on the start or end day itself, even when it is later in the day
                // than the end value.
                strwhere = strwhere + " and ((ShijianJh between '"
                          + start + "'and  '"
                          + end + "') or datediff(dd,ShijianJh,'"
                          + start + "')=0 or datediff(dd,ShijianJh,'"
                          + end + "')=0)";
            }

            return strwhere;
        }
        /// <summary>
        /// 页面加载函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);


            // Without a session username, the script moves the parent window to /main_d.aspx and
            // Response.End halts the page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // Binding runs only on the first load; postbacks rebind in their handlers.
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }


        /// <summary>
        /// 按钮权限设置
        /// </summary>

        public void Bindquanxian()
        {

            //添加按钮权限
            List.QuanXianVis(AddData, "cccc3b", Session["perstr"].ToString());
            //编辑按钮权限
            List.QuanXianVis(UpdateData, "cccc3d", Session["perstr"].ToString());
            //查看按钮权限
            List.QuanXianVis(ShowData, "cccc3c", Session["perstr"].ToString());
            //删除按钮权限
            List.QuanXianVis(DelData, "cccc3e", Session["perstr"].ToString());

        }

        /// <summary>
        /// 文本框属性限制（只读等）
        /// </summary>
        public void BindAttribute()
        {
            //设置为只读
            HtDdName.Attributes.Add("readonly", "readonly");
            // These boxes show names only; the query reads HtDd, KhId and CpId.
            KhName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");


            // The readonly attribute keeps the user from typing dates directly.
            Starttime.Attributes.Add("readonly", "readonly");//计划开始时间
            Endtime.Attributes.Add("readonly", "readonly");//计划结束时间

            //加载等待
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            // A false result from the client script cancels the postback.
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            //编辑,删除，显示操作进行是否选中判断
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            // Delete runs delcheck, while Show on the next line reuses the same updatecheck as
            // Update.
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            //翻页加载等待
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // chkyema runs before Button1_Click1 is posted.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 绑定数据列表
        /// </summary>
        /// <param name="Sqlsort"></param>
        /// <param name="SqlCreate"></param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty clause or " order by <one identifier>" with an optional " desc" is
            // kept; anything else becomes "", giving unsorted output.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^(\s*order by [\w\.\[\]]+( desc)?)?\s*$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            // Convert.ToString gives "" when the session value is null, and the name is passed
            // through GetFormatStr before it is quoted into both queries.
            string userName = List.GetFormatStr(Convert.ToString(Session["username"]));

            //查询语句
            string otherConditions = "select A.Username as AUsername,A.Realname as ARealname,A.*,"
            + "B.Mingcheng as CpName,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName"
            + " from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id "
            + " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id "
            + " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id "
            + " where C.IfDel=0 and C.Username='" + userName + "'";

            // The filter fragments follow the user restriction.
            string UserSql = otherConditions + SqlCreate;


            // The sort goes after all conditions.
            string GSql = "" + UserSql + " " + Sqlsort + "";

            // PageCount and PageIndex below are read after this bind.
            GridView1.DataSource = List.GetGrid_Pages_not(GSql);

            GridView1.DataBind();
            // The count query uses the same joins, IfDel test and user restriction as the list, so
            // the totals agree.
            string GSql2 = "select count(A.id) from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id "
            + " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id "
            + " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id "
            + " where C.IfDel=0 and C.Username='" + userName + "'";

            string UserSql2 = GSql2 + SqlCreate;



            CountsLabel.Text = "" + List.GetCount(UserSql2) + "";

            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);//总页数
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);//当前页数

            //翻页功能
            this.btnFirst.CommandName = "1";//首页
            // The target page is stored 1-based for PagerButtonClick. From index 2 (page 3), Prev
            // is "2" and Next is "4".
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();//上一页
            // With a single page, Next points to page 1.
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();//下一页
            this.btnLast.CommandName = GridView1.PageCount.ToString();    //最后一页

        }
        /// <summary>
        /// 鼠标移到数据行时颜色改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows get the mouse-over coloring.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// 删除时判断所选择的项
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Starting from "0" means the result always opens with "0" and each checked id follows
            // after a comma. With 5 and 9 checked it is "0,5,9"; with none checked it is "0", so
            // the delete's in list still parses.
            string s = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                // Each row must hold CheckSelect and LabVisible; a missing control causes a null
                // reference.
                CheckBox cbx = (CheckBox)gr.FindControl("CheckSelect");//绑定CheckSelect
                Label lb = (Label)gr.FindControl("LabVisible");
                if (cbx.Checked == true)
                {

                    if (s == "")
                    {
                        s = lb.Text.ToString();
                    }
                    else { s = s + "," + lb.Text.ToString(); }

                }
            }
            return s;


        }
        private string CheckCbxNameDel()
        {
            // Unlike CheckCbxDel, this starts empty, so the first checked name has no leading
            // comma; two names give "a,b".
            string s = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)gr.FindControl("CheckSelect");//绑定复选框
                // The names come from the row's LabNameVisible label.
                Label lbname = (Label)gr.FindControl("LabNameVisible");//绑定名字
                if (cbx.Checked == true)
                {

                    if (s == "")
                    {
                        s = lbname.Text.ToString();
                    }
                    else { s = s + "," + lbname.Text.ToString(); }



                }
            }
            return s;


        }

        private string CheckCbxUpdate()
        {
            // Starting empty, this gives "" when nothing is checked and "3,7" for two checked
            // rows, and that text goes straight into the id= query string.
            string s = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)gr.FindControl("CheckSelect");//绑定CheckSelect
                Label lb = (Label)gr.FindControl("LabVisible");

                if (cbx.Checked == true)
                {

                    if (s == "")
                    {
                        s = lb.Text.ToString();
                    }
                    else { s = s + "," + lb.Text.ToString(); }
                }
            }
            return s;

        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string orderby = "";
            // One direction flag serves all columns. The first click (ViewState null) gives
            // ascending, the next " desc", then ascending again, regardless of column.
            if (this.ViewState["SortDirection"] != null && this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            orderby = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(orderby, CreateMidSql());
            // This is stored after binding so that later paging and searches reuse the order.
            SortText.Value = orderby;
        }
        #region "开始分页部分"
        /// <summary>
        /// 分页功能开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A non-numeric CommandName or a sender that is not a LinkButton lands in the
                // catch and its alert.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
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
                // An empty box, "0", or a value above PageCount only alerts and keeps the current
                // page.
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
                        int _GotoPageNumber = int.Parse(GoPage.Text.Trim()) - 1;
                        // A negative entry like "-2" gets past the earlier check but fails here,
                        // leaving PageIndex as it was.
                        if (_GotoPageNumber >= 0 && _GotoPageNumber < GridView1.PageCount)
                        {
                            GridView1.PageIndex = _GotoPageNumber;
                        }

                    }
                }
                // Every path that does not throw rebinds.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Non-numeric text throws in Convert.ToInt32; the list is rebound before the
                // alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        #endregion
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // The current sort is kept and the page index is not reset.
            DataBindToGridview(SortText.Value, CreateMidSql());

        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string f;
            // An id list such as "0,5,9" is placed unquoted inside the in (...) clause.
            f = CheckCbxDel();
            string userName = List.GetFormatStr(Convert.ToString(Session["username"]));

            // The second in condition limits deletion to rows whose contract's customer has the
            // current Username, so ids of other users' rows are not deleted.
            string SqlProductType = "  Delete from qp_crm_HeTongJF "
                                  + " where ID in (" + f + ")"
                                  + " and ID in (select A.id from [qp_crm_HeTongJF] as [A] inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id "
                                  + " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.Username='" + userName + "')";

            // The delete runs first, then a log entry is written, then the list is rebound.
            List.ExeSql(SqlProductType);

            //记录用户日志
            List.InsertLog("删除交付记录", "交付记录");//记录用户日志
            //刷新页面
            DataBindToGridview(SortText.Value, CreateMidSql());


        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTongJF_add.aspx");
        }


        protected void ShowData_Click(object sender, EventArgs e)
        {
            // Nothing checked gives "id=", and several checked rows give a comma list such as
            // "id=3,7".
            Response.Redirect("HeTongJF_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The update page gets the same id text that CheckCbxUpdate builds for the show page.
            Response.Redirect("HeTongJF_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading the page with a GET clears the filters, sort and page.
            Response.Redirect("HeTongJF.aspx");
        }

    }
}
