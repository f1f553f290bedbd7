/*
 * Lists task records from qp_crm_RenWu, joined to their type row in qp_crm_DataFile, with filters
 * for person, type and a date range, and pages them with first/prev/next/last links and a
 * go-to-page box. Page_Load turns away requests without a session user. On first load only, it
 * fills both filter dropdowns and binds the grid. Every later action (search, pager link,
 * go-to-page) rebuilds the filter with CreateMidSql from the current control values and passes it
 * to DataBindToGridview, so the filters are read again on each postback and not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using ixvetro.Public;
namespace mivetia.KHGZ.Jiankong
{
    public class WebDaibanshiyi : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox Datekaishi;
        protected TextBox Datejieshu;
        protected DropDownList DropRenyuan;
        protected DropDownList DropLeixing;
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

        private Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Response.End stops the request here, so no postback handler runs for a timed-out
            // session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {      
                    //绑定管理员
                    string sql = "select * from qp_crm_Username ";
                     list.Bind_DropDownList_kong(DropRenyuan, sql, "Username", "Realname");
                     //绑定工作类型
                     string strleixing = "select * from qp_crm_DataFile where type in (11) and ifdel=0 ";
                     list.Bind_DropDownList_kong(DropLeixing, strleixing, "id", "name");

                     // First load binds with the default dropdown selections, so the filter
                     // fragment is usually empty and no filter is applied.
                     DataBindToGridview("", CreateMidSql());
         
                }
            }
        }
        /// <summary>
        /// Binds the grid only when the session's Realname equals the fixed administrator name; for
        /// anyone else the grid and labels stay unbound. SqlCreate must start with " and" because
        /// it is appended after "where 1=1".
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            if (Convert.ToString(Session["Realname"]).Equals("管理员"))
            {
                string sql = " select *,B.Name as Names from qp_crm_RenWu as A inner join qp_crm_DataFile as B on A.leixing=B.id where 1=1 ";
                string fanhui = sql + SqlCreate;
                GridView1.DataSource = List.GetGrid_Pages_not(fanhui);
                GridView1.DataBind();

                // The count query uses only alias A, and the filter fragment names only A columns,
                // so the same fragment fits both queries.
                string sqlcount =" select count(*) from qp_crm_RenWu as A where 1=1 "+ SqlCreate;
                this.CountsLabel.Text = "" + List.GetCount(sqlcount) + "";
                this.AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
                this.CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

                // CommandName holds 1-based page numbers that PagerButtonClick reads back; e.g. on
                // page 3 of 5 (PageIndex 2) the links carry 1, 2, 4 and 5.
                btnFirst.CommandName = "1";
                btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
                btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
                btnLast.CommandName = GridView1.PageCount.ToString();
            }
        }
        /// <summary>
        /// Returns one " and ..." condition per non-empty filter, or an empty string when none is
        /// set; text values have single quotes doubled before quoting.
        /// </summary>
        private string CreateMidSql()
        {
            string sqlwhere = "";
            if (!DropRenyuan.SelectedValue.Equals(""))
            {
                sqlwhere += " and A.Username='" + DropRenyuan.SelectedValue.Replace("'", "''") + "'";
            }
            int leixing;
            // A type value that does not parse as an integer is skipped rather than failing.
            if (!DropLeixing.SelectedValue.Equals("") && int.TryParse(DropLeixing.SelectedValue, out leixing))
            {
                sqlwhere += " and A.Leixing =" + leixing + "";
            }
            if (!Datekaishi.Text.Equals(""))
            {
                // Both date bounds are inclusive and are passed as typed for the database to
                // compare with Shijian.
                sqlwhere += " and A.Shijian >='" + Datekaishi.Text.Replace("'", "''") + "'";
            }
            if (!Datejieshu.Text.Equals(""))
            {
                sqlwhere += " and A.Shijian <='" + Datejieshu.Text.Replace("'", "''") + "'";
            }

            return sqlwhere;
        }      
             
        public void BindAttribute()
        {
           
        }
     
        protected void Datekaishi_TextChanged(object sender, EventArgs e)
        {

        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, and RowIndex restarts on each page, so
            // numbering runs from 1 on every page.
            if (e.Row.RowIndex >= 0)
            {
                //添加序号从1开始
                e.Row.Cells[0].Text = (e.Row.RowIndex + 1) + "";
            }
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
        }


        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Turns the clicked link's 1-based CommandName into a 0-based index, e.g. "4"
                // becomes 3; any exception shows the alert instead.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
                DataBindToGridview("", CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /// <summary>
        /// Jumps to the page typed in GoPage, checked against the grid's PageCount before
        /// rebinding; e.g. "3" with 5 pages sets PageIndex 2.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || (Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount))
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        // Non-numeric input already throws in the range check above and lands in
                        // the catch.
                        int index = int.Parse(GoPage.Text.Trim()) - 1;
                        if (index >= 0 && index < GridView1.PageCount)
                        {
                            GridView1.PageIndex = index;
                        }
                    }
                }

                DataBindToGridview("", CreateMidSql());
            }
            catch
            {

                // Rebinds before alerting so the grid is still shown after a bad page number.
                DataBindToGridview("", CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }
        /// <summary>
        /// Applies the current filters while keeping the current PageIndex.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {

            DataBindToGridview("", CreateMidSql());
        }
    }
}
