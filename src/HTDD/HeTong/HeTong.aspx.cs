/*
 * Lists contracts or orders with their category, customer and warehouse names, filtered by the
 * search form. The user can page, sort, jump to a page, delete checked rows, or open the add and
 * edit pages. Every rebind goes through DataBindToGridview, which takes a sort clause and the
 * extra WHERE fragment from CreateMidSql. It runs three queries: totals for the summary labels,
 * the grid rows, and a row count. The sort clause is kept in the SortText hidden field and the
 * direction in ViewState, so paging and searching keep the last sort.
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
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    public partial class HeTong : System.Web.UI.Page
    {
        Db List = new Db();
        /// <summary>
        /// List runs every query; list wraps it for filling drop-down lists and is created again at
        /// the start of each request in Page_Load.
        /// </summary>
        BindDrowDownList list = null;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns zero or more " and …" conditions for the form fields that hold a value, appended
        /// after the base WHERE of each query, where A is the contract table and C the customer
        /// table. With no filters set it returns an empty string.
        /// </summary>
        public string CreateMidSql()
        { 
            string Sqlselect; 
            Sqlselect = string.Empty;

            if (Zhuti.Text != "") { Sqlselect = Sqlselect + " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'"; }
            if (KhId.Text != "") { Sqlselect = Sqlselect + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'"; }

            // The date filter applies only when both ends are set. BETWEEN compares full
            // date-times, so the datediff checks also take in rows whose KaishiRi falls anywhere
            // on the start day or the end day.
            if (Starttime.Text != "" && Endtime.Text != "") { Sqlselect = Sqlselect + " and ((A.KaishiRi between '" + SqlText(Starttime.Text) + "'and  '" + SqlText(Endtime.Text) + "') or datediff(dd,A.KaishiRi,'"+SqlText(Starttime.Text)+"')=0 or datediff(dd,A.KaishiRi,'" + SqlText(Endtime.Text) + "')=0)"; }
            if (Zhuangtai.SelectedValue != "") { Sqlselect = Sqlselect + " and A.Zhuangtai = '" + SqlText(Zhuangtai.SelectedValue) + "'"; }
            if (Fenlei.SelectedValue != "") { Sqlselect = Sqlselect + " and A.Fenlei = '" + SqlText(Fenlei.SelectedValue) + "'"; }
             
            // The expired option keeps contracts whose JieshuRi is before today. A number such as
            // 30 keeps those ending from today through 30 days ahead. Any other text adds no
            // condition.
            if (DropDownList1.SelectedValue != "")
            {
                if (DropDownList1.SelectedValue == "过期合同")
                {
                    Sqlselect += " and datediff(dd,getdate(),A.JieshuRi)<0";
                }
                else
                {
                    int days;
                    if (int.TryParse(DropDownList1.SelectedValue, out days))
                    {
                        Sqlselect = Sqlselect + " and datediff(dd,getdate(),A.JieshuRi)<=" + days + " and datediff(dd,getdate(),A.JieshuRi)>=0";
                    }
                }
            }
            if (!"".Equals(DropDidian.SelectedValue))
            {
                Sqlselect = Sqlselect + " and A.Didian ='" + SqlText(DropDidian.SelectedValue) + "'";
            }
            // RadioW1 leaves C.cfzhen unfiltered; RadioW2 requires 0 and RadioW3 requires 1.
            if (!RadioW1.Checked)
            {
                if (RadioW2.Checked)
                {
                    Sqlselect += " and C.cfzhen=0 "; 
                }
                else if (RadioW3.Checked)
                {
                    Sqlselect += " and C.cfzhen=1 ";
                }
            }
            // For users other than the administrator the list is never filled, so SelectedValue is
            // empty and this filter is skipped.
            if (DropRenyuan.SelectedValue != null && !"".Equals(DropRenyuan.SelectedValue))
            {
                Sqlselect = Sqlselect + " and A.Username='" + SqlText(DropRenyuan.SelectedValue) + "'";
            }
            return Sqlselect;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the session check so the helper exists on every request.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();

            }
           
            else
            {
                // First load only: fill the category, warehouse and staff lists, set client
                // attributes, bind the grid with the stored sort and the current filters, then
                // apply button permissions. Postbacks rely on view state and the event handlers.
                if (!this.Page.IsPostBack)
                {
                    String kind = "select * from qp_crm_DataFile where type=17 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, kind, "id", "Name");
                    String diqu = "select * from qp_crm_KuFang where ifdel=0 ";
                    list.Bind_DropDownList_kong(DropDidian, diqu, "id", "Name");
                    // Only a session whose Realname equals 管理员 gets the staff list filled and
                    // enabled.
                    if (Session["Realname"].ToString().Equals("管理员"))
                    {
                        String renyuan = "select * from qp_crm_Username ";
                        DropRenyuan.Enabled = true;
                        list.Bind_DropDownList_kong(DropRenyuan, renyuan, "Username", "Realname");
                    }
                    else
                    {
                        DropRenyuan.Enabled = false;
                    }
                    BindAttribute();
                    DataBindToGridview(SortText.Value,CreateMidSql());
                    Bindquanxian();
                }
            }
        }
        /// <summary>
        /// Passes the add, edit and delete buttons, each with its own code and the session perstr
        /// string, to QuanXianVis.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "cccc1b", Session["perstr"].ToString());//新增
            List.QuanXianVis(UpdateData, "cccc1d", Session["perstr"].ToString());//修改
            List.QuanXianVis(DelData, "cccc1e", Session["perstr"].ToString());//删除
        }
        /// <summary>
        /// Added as raw HTML attributes rather than through the ReadOnly property, so typing is
        /// blocked in the browser while the posted values are still read on postback. Each onclick
        /// script runs first, and a false return cancels the postback.
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }
        //数据绑定
        public void DataBindToGridview(String Sqlsort ,String SqlCreate)
        {
            // Accepts only an empty sort or "order by" with one column name and an optional desc;
            // anything else becomes no sort. " order by A.Zhuti desc" passes, while a clause with
            // a comma or a second column is dropped.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^\s*(order by [\w\.\[\]]+( desc)?)?\s*$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }
            // Sums jine, Hetonghao and Zbnummber over the same filtered contracts, into
            // AllShuliang, Allgeshu and Allzbshu.
            string sqlwhere = "select sum(A.jine) as AllShuliang ,sum(A.Hetonghao) as Allgeshu ,sum(A.Zbnummber) as Allzbshu from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id ";
            sqlwhere += " where C.IfDel=0 ";
            // admin sees every customer's contracts; any other user sees only those of customers
            // whose Username is their own. The grid and count queries below repeat this rule and
            // must stay in step with it.
            if (Session["username"] != null && !"admin".Equals(Session["username"]))
                sqlwhere += " and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            sqlwhere += " and A.IfDel=0 " + SqlCreate + " ";

            SqlDataReader _dr = List.GetList(sqlwhere);
            if (_dr != null && _dr.Read())
            {
                try
                {
                    // SUM over no rows yields NULL, which reads as an empty string, so each total
                    // falls back to zero. {0:N} prints group separators and two decimals in the
                    // server culture.
                    if (_dr["AllShuliang"] == null || _dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", _dr["AllShuliang"]);
                    }
                    if (_dr["Allgeshu"] != null && !_dr["Allgeshu"].ToString().Equals(""))
                    {
                        Gouzong.Text = _dr["Allgeshu"].ToString();
                    }
                    else
                    {
                        Gouzong.Text = "0";
                    }
                    if (_dr["Allzbshu"] != null && !_dr["Allzbshu"].ToString().Equals(""))
                    {
                        Zengzong.Text = _dr["Allzbshu"].ToString();
                    }
                    else
                    {
                        Zengzong.Text = "0";
                    }
                }
                catch
                {
                    // Any read or format error resets all three totals.
                    AllMoney.Text = "0.00";
                    Gouzong.Text = "0";
                    Zengzong.Text = "0";
                }
            }
            else
            {
                AllMoney.Text = "0.00";
                Gouzong.Text = "0";
                Zengzong.Text = "0";
            }
            if (_dr != null)
            {
                _dr.Close();
            }


            string Sqlwhere;
            
            // The grid query also joins the warehouse table to show its name as Didian and takes
            // the customer short name as KhName.
            Sqlwhere = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.KhId,A.Fenlei,A.Zhuangtai,A.KaishiRi,A.JieshuRi,A.Jine,A.HtDd,B.Name as FenleiName,C.ZhuJiJc as KhName,C.Name as Names,A.Hetonghao,D.Name as Didian,A.Zbnummber as Zpsl from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id inner join [qp_crm_KuFang] as [D] on [A].[Didian] = [D].id   where C.IfDel=0 ";
            if (Session["username"] != null && !"admin".Equals(Session["username"]))
                Sqlwhere += " and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            Sqlwhere += " and A.IfDel=0";
            String sqlall = Sqlwhere + SqlCreate;
            String sqlall1 = "" + sqlall + " " + Sqlsort + "";
            // GridView1 pages the returned rows itself, so PageIndex has to be set before this
            // call for the chosen page to show.
            GridView1.DataSource = List.GetGrid_Pages_not(sqlall1);
            GridView1.DataBind();

            string countwhere;
            countwhere = "select count(A.id) from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 ";
            if (Session["username"] != null && !"admin".Equals(Session["username"]))
                countwhere += " and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            countwhere += " and A.IfDel=0";
            String sqlcount = countwhere + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(sqlcount) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            //用以控制上一页，下一页功能。
            btnFirst.CommandName = "1";                                                                                                      //第一页Button的命令参数
            // CommandName holds a 1-based page number for PagerButtonClick. With PageIndex 2 (page
            // 3), previous gets 2 and next gets 4; on the first page previous stays 1.
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : (this.GridView1.PageIndex).ToString();                                   //上一页Button的命令参数
            // With a single page, next stays on page 1.
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (this.GridView1.PageIndex + 2).ToString();    //下一页Button的命令参数
            btnLast.CommandName = GridView1.PageCount.ToString();        
        }

        //数据绑定GridView行数据  
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows both get the hover colour handlers.
            if (e.Row.RowType == DataControlRowType.Header ||
                e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            // For each data row, sums qp_crm_HuiKuanJL.Jine whose HtDd equals the row's Lid label
            // and writes the sum to Label2, or 0 when there is none. This is one query per
            // displayed row.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label l1 = (Label)e.Row.FindControl("Lid");
                Label l2 = (Label)e.Row.FindControl("Label2");
                String swhere1="select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd='"+SqlText(l1.Text)+"'";
                SqlDataReader _dr = List.GetList(swhere1);
                if (_dr != null && _dr.Read())
                {
                    if (_dr["AllShuliang"] == null || _dr["AllShuliang"].ToString() == "")
                    {
                        l2.Text = "0";
                    }
                    else
                    {
                        l2.Text = _dr["AllShuliang"].ToString();
                    }
                }
                else
                {
                    l2.Text = "0";
                }
                if (_dr != null)
                {
                    _dr.Close();
                }
            }
        }

        //批量删除合同/订单主表(ID)
        private string CheckCbxDel()
        {
            // Starts with 0 so the IN list of the delete is never empty. Checked rows whose hidden
            // id parses as a whole number are appended: rows 5 and 9 give "0,5,9", and none gives
            // "0". Non-numeric text is skipped.
            String strIds = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label ids = (Label)row.FindControl("LabVisible");
                long id;
                if (cbx.Checked && long.TryParse(ids.Text.Trim(), out id))
                {
                    if (strIds == "")
                    {
                        strIds = id.ToString();
                    }
                    else
                    {
                        strIds = strIds + "," + id.ToString();
                    }
                }
            }
            return strIds;
        }
        //批量删除合同/订单主表(Name)
        private string CheckCbxNameDel()
        {
            // Comma-joined LabNameVisible texts of the checked rows; empty when none is checked.
            String strName = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label Names = (Label)row.FindControl("LabNameVisible");
                if (cbx.Checked)
                {
                    if (strName == "")
                    {
                        strName = Names.Text.ToString();
                    }
                    else
                    {
                        strName = strName + "," + Names.Text.ToString();
                    }
                }
            }
            return strName;
        }


        //选中修改
        private string CheckCbxUpdate()
        { 
            // Comma-joined ids of the checked rows, taken as shown without parsing. When none is
            // checked it returns empty, and the edit page then gets id with no value.
            String strIds = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label ids = (Label)row.FindControl("LabVisible");
                if (cbx.Checked)
                {
                    if (strIds == "")
                    {
                        strIds = ids.Text.ToString();
                    }
                    else
                    {
                        strIds = strIds + "," + ids.Text.ToString();
                    }
                }

            }
            return strIds;
        }

        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string SqlSort = "";
            // The direction flips on every sort click whatever the column: first descending, then
            // ascending, and so on.
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            SqlSort = " order by " + e.SortExpression + this.ViewState["SortDirection"] + "";
            DataBindToGridview(SqlSort,CreateMidSql());
            // Stored after binding so later paging, searches and page jumps reuse this order.
            SortText.Value = SqlSort;
        }
        //上一页 下一页 首页 尾页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is a 1-based page. A value that fails to convert goes to the catch,
                // which shows the alert.
                int pageIndex = (Convert.ToInt32(((LinkButton)sender).CommandName) - 1);
                this.GridView1.PageIndex = pageIndex;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        //跳转多少页数按钮
        protected void Button1_Click1(object sender, EventArgs e)
        {

            try
            {
                // Checks run in order: empty, zero, then greater than PageCount. Non-numeric text
                // throws in Convert.ToInt32 and goes to the catch, which still rebinds. An entry
                // such as -1 passes these checks, fails the range test below, and leaves the page
                // unchanged with no alert.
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
                        int pageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        if (pageIndex >= 0 && pageIndex < GridView1.PageCount)
                        {
                            this.GridView1.PageIndex = pageIndex;
                        }
                    }
                }
                // Rebinds in every branch so the grid shows again after an alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        //搜索按钮
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        } 
        //批量删除
        protected void DelData_Click(object sender, EventArgs e)
        {
            String HeTongIds = CheckCbxDel(); 
            // Removes the rows with the ids from CheckCbxDel outright, then logs the action and
            // rebinds with the current sort and filters.
            String Sqlupd = "  Delete from qp_crm_HeTong  where ID in (" + HeTongIds + ")";
            List.ExeSql(Sqlupd);
            List.InsertLog("删除合同/订单", "合同/订单");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        //跳转新增
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("MyHeTong_add.aspx");
        }

        //跳转修改
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The client updatecheck script runs before this postback; the edit page receives the
            // checked ids.
            Response.Redirect("MyHeTong_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        //跳转显示全部
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Loads the page again without a postback, so it starts as a first load with fresh,
            // unfiltered lists.
            Response.Redirect("HeTong.aspx");
        }

    }
}
