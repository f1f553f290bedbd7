/*
 * Lists qp_crm_Customer rows that have IfDel 0, Sharing 2 and the current user's name in
 * SharingUserZd or SharingUserKx, with search, sorting and paging. CreateMidSql turns the search
 * controls into extra where conditions. DataBindToGridview joins those to the base query and the
 * current sort, binds the grid, and sets the count and pager labels. The sort string is kept in
 * the SortText hidden field, so paging, page jumps and searches reapply it. Each row's links are
 * shown or hidden through QuanXianVis.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



namespace mivetia.Customer
{
    public partial class CustomerGX : System.Web.UI.Page
    {
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        //动态生成搜索SQL
        public string CreateMidSql()
        {
            // Each filled control appends one condition starting with " and ", so the result is
            // either empty or ready to follow the base where clause.
            string CreateMidSql = string.Empty;

            if (Name.Text != "")
            {
                CreateMidSql = CreateMidSql + " and A.Name like '%" + List.GetFormatStr(Name.Text) + "%'";
            }

            if (JieDuan.SelectedValue != "")
            {
                CreateMidSql = CreateMidSql + " and JieDuan = '" + List.GetFormatStr(JieDuan.SelectedValue) + "'";
            }

            // The date range applies only when both boxes are filled. Between alone would miss a
            // SetTimes later in the day on the end date, since that date compares as midnight. The
            // datediff checks take in any SetTimes on the same day as either boundary.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string Start = List.GetFormatStr(Starttime.Text);
                string End = List.GetFormatStr(Endtime.Text);
                CreateMidSql = CreateMidSql + " and ((SetTimes between '" + Start + "'and  '" + End + "') or datediff(dd,SetTimes,'" + Start + "')=0 or datediff(dd,SetTimes,'" + End + "')=0)";
            }


            return CreateMidSql;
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

                if (!Page.IsPostBack)
                {
                    string Sql = "select * from qp_crm_DataFile where type=8 and ifdel=0";//阶段

                    list.Bind_DropDownList_kong(JieDuan, Sql, "id", "Name");


                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                }

            }

        }

        //绑定权限控件
        public void Bindquanxian()
        {
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // Session["perstr"] must be set, because ToString is called on it directly. The grid,
            // a fixed code and that string go to QuanXianVis.
            List.QuanXianVis(GridView1, "aaaa3", Session["perstr"].ToString());
        }

        //绑定属性
        public void BindAttribute()
        {

            // Pressing Enter in the name box clicks SearchData and returns false to stop the key's
            // default action.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";

            // These handlers return their client function's result, and a false result cancels the
            // postback.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";

            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";

            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }

        //绑定列表
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty string, or " order by" with one column name and an optional " desc",
            // passes; anything else becomes empty and the list is unsorted. For example, " order
            // by A.Name desc" is kept, while " order by A.Name, A.id" is dropped because of the
            // comma. A null Sqlsort skips the check and adds nothing.
            if (Sqlsort != null && !Regex.IsMatch(Sqlsort, @"^(\s*order by [\w\.\[\]]+( desc)?)?$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }

            // Wrapping both the user name and the column in commas matches whole entries only. For
            // user ab, "abc,ab" becomes ",abc,ab," and ",ab," is found at the second entry, while
            // user a finds no ",a,".
            string Sqlqx = "select A.SharingUserZd,A.SharingUserKx,A.id,A.Name,A.ZhuJiJc,A.JieDuan,A.ZhongLei,A.SetTimes,A.UpdateTimes,A.Username,A.Realname,B.Name as JieDuanName,C.Name as ZhongLeiName from [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id "
+ " inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0 " +
"and ((CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',','+SharingUserZd+',')   >   0  and Sharing=2) or (CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',','+SharingUserKx+',')   >   0  and Sharing=2))";



            string Sqlqxsum = Sqlqx + SqlCreate;
            Sqlqx = Sqlqx + SqlCreate + " " + Sqlsort + "";

            GridView1.DataSource = List.GetGrid_Pages_not(Sqlqx);
            GridView1.DataBind();

            // The count query repeats the same joins and sharing test and gets the same SqlCreate
            // filter, so CountsLabel matches the rows the grid pages through.
            string Sqlqxcount = "select count(A.id) from  [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id "
+ " inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0 " +
"and ((CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',','+SharingUserZd+',')   >   0  and Sharing=2) or (CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',','+SharingUserKx+',')   >   0  and Sharing=2))";

            string Sqlqxsumcount = Sqlqxcount + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Sqlqxsumcount) + "";

            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Pager buttons carry 1-based page numbers in CommandName. On PageIndex 2 (page 3),
            // Prev gets 2 and Next gets 4. On the first page Prev stays 1, and a single-page grid
            // gives Next 1.
            btnPrev.CommandName = ((GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString());
            btnNext.CommandName = ((GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString());
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        //绑定鼠标经过颜色   
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                Label LabZd = ((Label)e.Row.FindControl("Labzd"));
                Label Labkx = ((Label)e.Row.FindControl("Labkx"));
                Label ZhuJiJc = ((Label)e.Row.FindControl("ZhuJiJc"));
                Label Lid = ((Label)e.Row.FindControl("Lid"));
                // This local Name label hides the page's Name search box for the rest of the
                // method.
                Label Name = ((Label)e.Row.FindControl("Name"));

                Label Label1 = ((Label)e.Row.FindControl("Label1"));
                Label Label2 = ((Label)e.Row.FindControl("Label2"));
                Label Label3 = ((Label)e.Row.FindControl("Label3"));
                Label Label4 = ((Label)e.Row.FindControl("Label4"));

                Label1.Text = "<a href='javascript:void(0)' class='LinkLine' onclick='openkhxxgx_zd(" + Lid.Text + ")'>" + ZhuJiJc.Text + "</a>";
                Label2.Text = "<a href='javascript:void(0)' class='LinkLine' onclick='openkhxxgx_kx(" + Lid.Text + ")'>" + ZhuJiJc.Text + "</a>";
                Label3.Text = "<a href='javascript:void(0)' class='LinkLine' onclick='openkhxxgx_zd(" + Lid.Text + ")'>" + Name.Text + "</a>";
                Label4.Text = "<a href='javascript:void(0)' class='LinkLine' onclick='openkhxxgx_kx(" + Lid.Text + ")'>" + Name.Text + "</a>";

                // Label1 and Label3 go to QuanXianVis only when Label2 and Label4 are both hidden
                // after their own checks against Labkx; otherwise Label1 and Label3 keep their
                // visibility as is.
                List.QuanXianVis(Label2, Session["Username"].ToString(), Labkx.Text);
                List.QuanXianVis(Label4, Session["Username"].ToString(), Labkx.Text);


                if (!Label2.Visible && !Label4.Visible)
                {

                    List.QuanXianVis(Label1, Session["Username"].ToString(), LabZd.Text);
                    List.QuanXianVis(Label3, Session["Username"].ToString(), LabZd.Text);
                }
            }
        }


        //转化列排序  
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortexp = "";
            // One direction is shared by all columns and flips on every click. The first click
            // sorts descending and the next ascending, even if a different column was clicked.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";

            sortexp = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(sortexp, CreateMidSql());

            SortText.Value = sortexp;
        }

        //上一页、下一页操作 
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // CommandName holds the 1-based page, hence the minus one. A parse failure falls
                // into the catch and only shows an alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

        }

        //到页码
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // An input of "0", or one above PageCount, gets an alert; non-numeric input makes
                // Convert.ToInt32 throw, and the catch rebinds and alerts. With PageCount 4, "3"
                // sets PageIndex 2. "-1" passes these tests but gives pageIndex -2, which the
                // inner guard rejects, leaving the page unchanged.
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
                            GridView1.PageIndex = pageIndex;
                        }
                    }
                }
                // The grid is rebound after every branch, including the alert cases, so the
                // current page stays on screen.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        //查询
        protected void SearchData_Click(object sender, EventArgs e)
        {

            DataBindToGridview(SortText.Value, CreateMidSql());

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET with no posted search values.
            Response.Redirect("CustomerGX.aspx");
        }
    }
}
