/*
 * Lists purchase detail rows from qp_crm_CaiGouMx, joined with product, purchase and supplier. It
 * keeps only rows whose purchase Username appears in the comma-separated RyUsername list that
 * qp_crm_JianKong holds for the logged-in user. Every handler rebuilds the grid through
 * DataBindToGridview, passing the sort clause kept in the hidden SortText field and the filter
 * fragment from CreateMidSql. DataBindToGridview also runs a matching count query and writes
 * 1-based page numbers into the pager links' CommandName. PagerButtonClick reads those numbers
 * back into GridView1.PageIndex. The page only reads data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.CGGL.Jiankong
{
    public partial class CaiGouMx : System.Web.UI.Page
    {
        /// <summary>
        /// Database helper used for every query and for formatting each user-supplied value placed
        /// into SQL text.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Stays null until Page_Load builds it from List on each request.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Builds " and ..." conditions that are appended directly after the base WHERE in both of
        /// DataBindToGridview's queries. It returns an empty string when no filter is filled. With
        /// only CgId set, the result is the single clause " and A.CgId = '…'".
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (CgId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                SqlCreate = SqlCreate + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            if (CpId.Text != "")
            {
                SqlCreate = SqlCreate + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            if (JfJL.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and [A].JfJL = '" + List.GetFormatStr(JfJL.SelectedValue) + "'";
            }
            // The range applies only when both ends are set. The datediff(dd,...)=0 tests also
            // catch rows on the same calendar day as either end. For example, a ShijianJh at 15:00
            // on the end day lies past the between's upper bound but still matches datediff=0.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                SqlCreate = SqlCreate + " and ((ShijianJh between '" + List.GetFormatStr(Starttime.Text) + "'"
                    + "and  '" + List.GetFormatStr(Endtime.Text) + "')"
                    + " or datediff(dd,ShijianJh,'" + List.GetFormatStr(Starttime.Text) + "')=0 "
                    + " or datediff(dd,ShijianJh,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return SqlCreate;
        }
        /// <summary>
        /// The session check runs first. On timeout it writes a script that sends the parent window
        /// to the login page and ends the response, so no binding happens. On a first load the grid
        /// is bound here; on postbacks, the event handlers rebind it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());                
            }
        }
        /// <summary>
        /// The readonly attribute stops typing in the browser, but page script can still set these
        /// boxes. Each onclick returns the result of a client function, so that function can cancel
        /// the postback.
        /// </summary>
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// Accepts a sort string only when it exactly equals " order by X" or " order by X desc",
        /// where X is the SortExpression of one of GridView1's columns; anything else yields "".
        /// For example, " order by A.CgId desc" passes only if a column's SortExpression is
        /// "A.CgId". SortText is posted back by the browser, so this limits ORDER BY to the grid's
        /// own expressions.
        /// </summary>
        private string SortClause(string sort)
        {
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                if (!string.IsNullOrEmpty(field.SortExpression))
                {
                    string clause = " order by " + field.SortExpression;
                    if (sort == clause || sort == clause + " desc")
                    {
                        return sort;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Runs two queries that share the same joins, base WHERE and filter: one feeds the grid,
        /// the other counts rows for CountsLabel. Commas wrapped around both sides make CHARINDEX
        /// match whole names only. RyUsername "ab,cd" becomes ",ab,cd," and Username "b" becomes
        /// ",b,", which is not found. The scalar subquery expects at most one qp_crm_JianKong row
        /// per ZgUsername.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            Sqlsort = SortClause(Sqlsort);
            string SqlString = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,D.Username,D.Realname from [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " 
                             + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id "
                             + " inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            string Create = SqlString + SqlCreate;
            // An empty sort leaves the rows in whatever order the database returns.
            string allString = "" + Create + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(allString);
            GridView1.DataBind();
            // This count must repeat the row query's joins and conditions exactly, or CountsLabel
            // will disagree with the grid; change both together.
            string allString2 = "select count(A.id) from  [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id "
                            + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id "
                             + " inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            string Create2 = allString2 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Create2) + "";
            // PageCount and PageIndex are read after DataBind, so they reflect the rows just
            // bound.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString((GridView1.PageIndex + 1));
            // CommandNames hold 1-based page numbers. For example, with PageIndex 2 (page 3) of 5,
            // Prev gets "2", Next gets "4" and Last gets "5". With a single page, Next stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        /// <summary>
        /// Adds hover handlers to header and data rows only; footer and pager rows are left alone.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        //排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortString = "";

            // One ViewState flag toggles on every sort click, whatever the column. The first click
            // sorts descending and the next ascending. So clicking column A and then column B
            // sorts B ascending.
            if (this.ViewState["SortDirection"] == null || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sortString = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(sortString, CreateMidSql());
            // Stored after binding so that later paging, search and jump postbacks reuse the same
            // order.
            SortText.Value = sortString;
        }
        //分页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Turns the 1-based CommandName into a 0-based index. Any exception from the cast,
                // the parse or the rebind is caught and shown as one alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        //页码跳转
        protected void Button1_Click1(object sender, EventArgs e)
        {
            // An empty entry, "0", or a number above PageCount alerts and rebinds the current
            // page. Non-numeric text makes Convert.ToInt32 throw, which the catch handles. "-3"
            // passes both checks, giving p = -4, which fails the range test, so the page stays
            // unchanged and no alert appears.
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
                // The grid is rebound after the alert branches too, so it is still shown.
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        /// <summary>
        /// Keeps the current PageIndex and sort and applies the filter boxes' present values.
        /// </summary>
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        /// <summary>
        /// A fresh GET drops view state, which clears the filters, sort direction and page index.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx.aspx");
        }
    }
}
