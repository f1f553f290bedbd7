/*
 * Lists payment records from qp_crm_FuKuanJL with their purchase and supplier, limited to
 * purchases whose owner is in the current user's monitoring list. It also shows the row count and
 * the total of the Jine column. The filter boxes feed CreateMidSql, and the sort clause lives in
 * the SortText hidden field. Each handler passes both to DataBindToGridview, which runs the list,
 * count and sum queries with the same conditions and then refreshes the pager. The three queries
 * must stay aligned, or the count and total stop matching the grid.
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
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace mivetia.CGGL.Jiankong
{
    public class FuKuanJL : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox CgName;
        protected System.Web.UI.WebControls.TextBox GysName;
        protected System.Web.UI.WebControls.TextBox Starttime;
        protected System.Web.UI.WebControls.TextBox Endtime;
        protected System.Web.UI.WebControls.Button SearchData;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label AllMoney;
        protected System.Web.UI.WebControls.LinkButton btnFirst;
        protected System.Web.UI.WebControls.LinkButton btnPrev;
        protected System.Web.UI.WebControls.LinkButton btnNext;
        protected System.Web.UI.WebControls.LinkButton btnLast;
        protected System.Web.UI.WebControls.TextBox GoPage;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label CountsLabel;
        protected System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected System.Web.UI.WebControls.Label AllPageLabel;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;
        protected System.Web.UI.WebControls.TextBox GysId;
        protected System.Web.UI.WebControls.TextBox CgId;

        /// <summary>
        /// Shared data-access helper; every list, count and sum query on this page goes through it.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Returns AND fragments for the purchase id, supplier id and payment date filters, or an
        /// empty string when none are set. It is rebuilt from the boxes on every call rather than
        /// stored.
        /// </summary>
        public string CreateMidSql()
        {
            string strMidSql = string.Empty;
            if (CgId.Text != "")
            {
                strMidSql += " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                strMidSql += " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            // Both date bounds are required; with only one filled, no date condition is added. The
            // datediff checks add rows on the same day as either bound. HuikuanRq values carrying
            // a time on the end day would otherwise fall outside BETWEEN.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = Starttime.Text.Replace("'", "''");
                string end = Endtime.Text.Replace("'", "''");
                strMidSql += " and ((HuikuanRq between '" + start + "'"
                    + "and  '" + end + "') or datediff(dd,HuikuanRq,'" + start
                    + "')=0 or datediff(dd,HuikuanRq,'" + end + "')=0)";
            }
            return strMidSql;
        }
        /// <summary>
        /// A missing session username ends the request after an alert that reloads the parent
        /// window at the main page. Binding runs only on the first GET; postback events rebind on
        /// their own.
        /// </summary>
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
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                }
            }
        }
        /// <summary>
        /// Readonly display boxes can't be edited in the browser. The onclick handlers return a
        /// script result, so false stops the postback. These attributes sit in ViewState, so they
        /// survive postbacks without being set again.
        /// </summary>
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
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
        /// Binds rows, then counts them, then sums their amounts, then updates pager labels. The
        /// pager values come last because PageCount and PageIndex depend on the finished DataBind.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty clause or 'order by' plus word characters, dots, brackets, commas and
            // spaces is accepted. Any other sort text is replaced by ''. Example: ' order by
            // HuikuanRq desc' is kept.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^(\s*order by [\w\.\[\], ]+)?\s*$"))
            {
                Sqlsort = "";
            }
            string userName = Convert.ToString(Session["username"]).Replace("'", "''");
            string sSql = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C.id as GysId,";
            sSql += "D.Zhuti as CgName,D.Username,D.Realname ";
            sSql += "from [qp_crm_FuKuanJL] as [A]  ";
            sSql += "inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  ";
            // Rows are limited to purchases whose D.Username is listed in the RyUsername value
            // stored for the current user as ZgUsername. The commas on both sides make 'cd' match
            // ',ab,cd,' while 'c' does not.
            sSql += " inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + userName + "')+',') > 0";
            sSql += SqlCreate;
            System.Data.DataSet newds = List.GetGrid_Pages_not(" " + sSql + " " + Sqlsort + "");
            GridView1.DataSource = newds;
            GridView1.DataBind();
            // Same joins and filters as sSql, so CountsLabel equals the number of rows the grid
            // can page through.
            string strCount = "select count(A.id) from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + userName + "')+',') > 0";
            strCount += SqlCreate;
            CountsLabel.Text = "" + List.GetCount(strCount) + "";
            // The sum uses the identical FROM and WHERE, so the total covers every filtered row,
            // not just the visible page.
            string allmoneystr = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + userName + "')+',') > 0 " + SqlCreate + " ";
            System.Data.SqlClient.SqlDataReader dr = List.GetList(allmoneystr);
            // The total shows '0.00' when there is no reader or no row. It also shows '0.00' when
            // SUM returns NULL for an empty match, whose ToString is '', and when reading or
            // formatting throws. Otherwise '{0:N}' adds group separators and two decimals in the
            // current culture, e.g. 12345.6 becomes '12,345.60' under an English culture.
            if (dr != null && dr.Read())
            {
                try
                {
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
                    }
                }
                catch { AllMoney.Text = "0.00"; }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            // The reader is closed on every path once the total has been read.
            if (dr != null)
            {
                dr.Close();
            }
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Pager names are 1-based page numbers. With 4 pages on PageIndex 0, Prev is '1', Next
            // is '2' and Last is '4'. With one page, Next is also '1'.
            btnPrev.CommandName = ((GridView1.PageIndex == 0) ? "1" : (GridView1.PageIndex).ToString());
            btnNext.CommandName = ((GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString());
            btnLast.CommandName = (GridView1.PageCount.ToString());
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (rowType == DataControlRowType.Header || rowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Each click toggles between ' desc' and ascending, even when switching columns. SortText
        /// is written after binding so the next paging or search keeps this order.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortstring = "";
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else this.ViewState["SortDirection"] = "";
            sortstring = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sortstring, CreateMidSql());
            SortText.Value = sortstring;
        }
        /// <summary>
        /// Converts the clicked link's command name to a zero-based index and rebinds. A failed
        /// conversion or bind shows the too-many-pages alert.
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                GridView1.PageIndex = Convert.ToInt32((((LinkButton)sender).CommandName)) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /// <summary>
        /// Examples: empty text alerts. '0' or a value beyond PageCount alerts. Non-numeric text
        /// throws and the catch rebinds before alerting. A negative number gives a negative index
        /// that the range test rejects, leaving the page unchanged. Every path rebinds the grid.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else if (GoPage.Text.Trim() != "")
                {
                    int gopageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                    if (gopageIndex >= 0 && gopageIndex < GridView1.PageCount)
                    {
                        GridView1.PageIndex = gopageIndex;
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
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        /// <summary>
        /// Reloads the page by a plain GET, dropping filters, sort and current page.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJL.aspx");
        }
    }
}
