/*
 * Shows a customer lookup grid of name, username and realname that has rows only once a name
 * filter is entered, with column sorting and custom pager buttons. Page_Load ends the response
 * when the session has no user; on the first load it wires client scripts and binds the grid using
 * the sort seeded from the hidden SortText field. Every rebind goes through DataBindToGridview,
 * which takes the ORDER BY text from CurrentSort and the filter fragment from CreateMidSql, then
 * refreshes the count and pager targets. Sorting stores its ORDER BY in ViewState, so paging,
 * jumping and searching keep the same order across postbacks.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using ixvetro.Public;


namespace mivetia.Customer
{
    public partial class CustomerJc : System.Web.UI.Page
    {
        
        /// <summary>
        /// Data helper behind every query and count here; it is also handed to the drop-down
        /// binder.
        /// </summary>
        Db List = new Db();
        /// <summary>
        /// Rebuilt from List at the start of each Page_Load.
        /// </summary>
        BindDrowDownList list = null;

        /// <summary>
        /// Builds the fragment appended after the base WHERE condition, so it starts with " and".
        /// An empty name gives an empty string. For the name Li it gives " and A.Name like '%Li%'",
        /// with the text first passed through GetFormatStr.
        /// </summary>
        public string CreateMidSql()
        {
            string sqlquwery = string.Empty;


            if (Name.Text != "")
            {
                sqlquwery = sqlquwery + " and A.Name like '%" + List.GetFormatStr(Name.Text) + "%'";
            }

            return sqlquwery;

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);

            // Without a session user the page shows an alert, sends the parent frame to the main
            // page and ends the response, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // Binding here happens only on the first request; postbacks are rebound by the event
            // handlers.
            if (!this.Page.IsPostBack)
            {
                BindAttribute();
                // Seeds the sort from the hidden field so CurrentSort has a value before any
                // header is clicked.
                ViewState["SortValue"] = SortText.Value;
                DataBindToGridview(CurrentSort(), CreateMidSql());
                Bindquanxian();
            }
           
        }

        /// <summary>
        /// Returns the ORDER BY text kept in ViewState, or an empty string when none is stored, in
        /// which case queries run unsorted.
        /// </summary>
        private string CurrentSort()
        {
            return (ViewState["SortValue"] as string) ?? "";
        }

        public void Bindquanxian()
        {
            // Needs Session["perstr"] to be set; a missing value throws on ToString.
            List.QuanXianVis(GridView1, "aaaa1", Session["perstr"].ToString());
     
       }
   

        public void BindAttribute()
        {
            // Enter in the name box clicks the search button and returns false, which stops the
            // browser's own form submit.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";

            SearchData.Attributes["onclick"] = "javascript:return showwait();";

            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // Returning false from chkyema cancels the jump postback.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// Runs base select, then SqlCreate, then Sqlsort, so the sort text must come last; the
        /// count uses the same filter without the sort. Afterwards the pager labels and button
        /// targets are rebuilt from the grid's PageIndex and PageCount.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {


            // With an empty name both queries use "where 1!=1", so the grid and the count come
            // back empty until a name is entered.
            if (Name.Text != "")
            {
                string sql =
    "select A.Name,Username,Realname from [qp_crm_Customer] as [A] where A.IfDel=0";

                string sql1 = sql + SqlCreate + "";
                string sql3 = "" + sql1 + " " + Sqlsort + "";
                GridView1.DataSource = List.GetGrid_Pages_not(sql3);
                GridView1.DataBind();

                string slq = "select count(A.id) from  [qp_crm_Customer] as [A] where A.IfDel=0";

                string slq1 = slq + SqlCreate;

                CountsLabel.Text = "" + List.GetCount(slq1) + "";

            }
            else
            {
                string sql =
    "select A.Name,Username,Realname from [qp_crm_Customer] as [A] where 1!=1";

                string sql1 = sql + SqlCreate + "";
                string sql3 = "" + sql1 + " " + Sqlsort + "";
                GridView1.DataSource = List.GetGrid_Pages_not(sql3);
                GridView1.DataBind();

                string slq = "select count(A.id) from  [qp_crm_Customer] as [A] where 1!=1";

                string slq1 = slq + SqlCreate;

                CountsLabel.Text = "" + List.GetCount(slq1) + "";

            }

            // The labels show 1-based page numbers while PageIndex is zero-based.
            AllPageLabel.Text = Convert.ToString(this.GridView1.PageCount);//总页数 
            CurrentlyPageLabel.Text = Convert.ToString(this.GridView1.PageIndex + 1);//当前页码
            btnFirst.CommandName = "1"; //首页 
            // CommandName holds the 1-based page that PagerButtonClick reads. On PageIndex 3 (page
            // 4) Prev targets "3" and Next "5"; on the first page Prev stays "1".
            btnPrev.CommandName = (this.GridView1.PageIndex == 0) ? "1" : this.GridView1.PageIndex.ToString();//上页 
            // With only one page, Next targets that page instead of page 2.
            btnNext.CommandName = (this.GridView1.PageCount == 1) ? this.GridView1.PageCount.ToString()
                    : (this.GridView1.PageIndex + 2).ToString();//下页 
            btnLast.CommandName = this.GridView1.PageCount.ToString();//尾页
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType datacontrol = e.Row.RowType;
            // Hover colouring is added to header and data rows only; footer and pager rows are
            // left alone.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
            }
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortValue = "";
            // The direction flips on every sort click whichever column is clicked: an empty or
            // unset value becomes " desc", and " desc" becomes ascending.
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
                this.ViewState["SortDirection"] = " desc";
            else this.ViewState["SortDirection"] = "";
            // Clicking Name first gives " order by Name desc"; clicking any column next gives
            // ascending, e.g. " order by Name".
            sortValue = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(sortValue, CreateMidSql());
            // Kept in ViewState and the hidden field so later paging and searching reuse this
            // order.
            ViewState["SortValue"] = sortValue;
            SortText.Value = sortValue;
        }

       
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Subtracting one turns the 1-based CommandName into the zero-based PageIndex; a
                // non-numeric value throws and only the alert is written.
                this.GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(CurrentSort(), CreateMidSql());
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
                // Empty input only shows an alert; the grid is still rebound below on its current
                // page.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if ((GoPage.Text.Trim().ToString() == "0") || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > (this.GridView1.PageCount)))
                {
                    // "0" or a page beyond PageCount only alerts; the range check below keeps
                    // PageIndex unchanged.
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                // Non-numeric text throws in int.Parse and is handled in the catch.
                if (GoPage.Text.Trim() != "")
                {
                    int iPage = int.Parse(GoPage.Text.Trim()) - 1;
                    // With PageCount 5, input "3" sets PageIndex 2, while "7" leaves the current
                    // page.
                    if (iPage >= 0 && iPage < this.GridView1.PageCount)
                    {
                        this.GridView1.PageIndex = iPage;
                    }
                }
                this.DataBindToGridview(CurrentSort(), CreateMidSql());
            }
            catch
            {
                // Rebinds first so the grid is still shown after a failed parse.
                this.DataBindToGridview(CurrentSort(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

       
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Rebinds with the stored sort and keeps the current PageIndex.
            this.DataBindToGridview(CurrentSort(), CreateMidSql());
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading the page drops the filter, sort and page.
            Response.Redirect("CustomerJc.aspx");
        }
    }
}
