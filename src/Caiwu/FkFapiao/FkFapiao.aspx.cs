/*
 * Lists qp_crm_Fapiao rows joined to their qp_crm_DataFile type, qp_crm_CaiGou record and
 * qp_crm_GongyinShang record in a paged, sortable GridView, with a row count and a total of
 * A.Jine. CreateMidSql turns the search boxes into an SQL fragment, and DataBindToGridview appends
 * it to three queries: the list, the count and the sum. The current sort clause is kept in the
 * hidden SortText field, so paging, page jumps and searches all reuse it. DataBindToGridview
 * writes each pager button's one-based target page into its CommandName after every bind, and
 * PagerButtonClick reads that value back.
 */
namespace mivetia.Caiwu.FkFapiao
{
    using ixvetro.Public;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class FkFapiao : Page
    {
        protected Label AllMoney;
        protected Label AllPageLabel;
        protected LinkButton btnFirst;
        protected LinkButton btnLast;
        protected LinkButton btnNext;
        protected LinkButton btnPrev;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CgName;
        protected Label CountsLabel;
        protected Label CurrentlyPageLabel;
        protected TextBox Endtime;
        protected HtmlForm form1;
        protected TextBox GoPage;
        protected GridView GridView1;
        protected TextBox GysName;
        protected HtmlHead Head1;
        protected TextBox Neirong;
        protected Button SearchData;
        protected HtmlInputHidden SortText;
        protected TextBox Starttime;
        /// <summary>
        /// Db instance that runs every query on this page and checks permissions.
        /// </summary>
        private Db List = new Db();
        private BindDrowDownList list = null;

        /// <summary>
        /// Returns the filter text that follows the "where 1=1" in DataBindToGridview's queries.
        /// Each piece starts with "and", so filters can be chained in any combination. An empty
        /// string means no filter.
        /// </summary>
        public string CreateMidSql()
        {
            string str = string.Empty;
            if (this.CgName.Text != "")
            {
                str = str + "and D.Zhuti like '%" + this.List.GetFormatStr(this.CgName.Text) + "%'";
            }
            if (this.GysName.Text != "")
            {
                str = str + "and C.ZhuJi like '%" + this.List.GetFormatStr(this.GysName.Text) + "%'";
            }
            DateTime start;
            DateTime end;
            // The date range applies only when both boxes are filled and both values parse. A
            // single date, or one that does not parse, is ignored without a message.
            if ((this.Starttime.Text != "") && (this.Endtime.Text != "") && DateTime.TryParse(this.Starttime.Text, out start) && DateTime.TryParse(this.Endtime.Text, out end))
            {
                // The parsed values are re-rendered in a fixed invariant-culture pattern. The SQL
                // literal therefore does not depend on the server culture, and the raw box text
                // never reaches the query.
                string startText = start.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
                string endText = end.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
                // A row matches if Riqi lies between the two instants or falls on the same
                // calendar day as either end. For example, when the end box parses to midnight, a
                // row stamped that afternoon is still kept by the datediff(dd, …)=0 term.
                str = str + " and ((A.Riqi between '" + startText + "'and  '" + endText + "') or datediff(dd,A.Riqi,'" + startText + "')=0 or datediff(dd,A.Riqi,'" + endText + "')=0)";
            }
            if (this.Neirong.Text != "")
            {
                str = str + " and A.Neirong like '%" + this.List.GetFormatStr(this.Neirong.Text) + "%'";
            }
            return str;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.list = new BindDrowDownList(this.List);
            // Without a logged-in user, a script shows an alert and sends the parent window to
            // /main_d.aspx, and Response.End stops the rest of the page.
            if (base.Session["username"] == null)
            {
                base.Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                base.Response.End();
            }
            else if (!base.IsPostBack)
            {
                this.BindAttribute();
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
                this.Bindquanxian();
            }
        }

        public void Bindquanxian()
        {
            // Session["perstr"] must be present, because calling ToString on a missing entry
            // throws.
            this.List.QuanXianVis(this.GridView1, "iiii6", base.Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            this.Starttime.Attributes.Add("readonly", "readonly");
            this.Endtime.Attributes.Add("readonly", "readonly");
            // Each onclick returns a page script's result, so a false return cancels the postback.
            this.SearchData.Attributes["onclick"] = "javascript:return showwait();";
            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            this.Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// Runs the list, count and sum queries with the same joins and filter, fills the labels,
        /// and prepares the pager buttons for the GridView's current PageIndex.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // A sort clause is kept only if it is empty or exactly " order by <column>" with an
            // optional " desc", where the column is made of word characters, dots and brackets.
            // For example, " order by A.Riqi desc" passes, but anything else is replaced with no
            // ordering.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            string str = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where 1=1";
            string str2 = (str + SqlCreate) + " " + Sqlsort + "";
            this.GridView1.DataSource = this.List.GetGrid_Pages_not(str2);
            this.GridView1.DataBind();
            // The count query uses no sort clause, because ordering does not change the count.
            string str3 = "select count(A.id) from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where 1=1" + SqlCreate;
            this.CountsLabel.Text = "" + this.List.GetCount(str3) + "";
            string str4 = "select sum(A.Jine) as AllShuliang from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where 1=1 " + SqlCreate + " ";
            SqlDataReader reader = this.List.GetList(str4);
            if ((reader != null) && reader.Read())
            {
                try
                {
                    // SUM over zero matching rows gives NULL, and a DBNull value converts to an
                    // empty string, so an empty result shows 0.00.
                    if (reader["AllShuliang"].ToString() == "")
                    {
                        this.AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // "{0:N}" formats the number with group separators and two decimals in the
                        // current culture. For example, 12345.6 becomes 12,345.60.
                        this.AllMoney.Text = string.Format("{0:N}", reader["AllShuliang"]);
                    }
                }
                catch
                {
                    this.AllMoney.Text = "0.00";
                }
            }
            else
            {
                this.AllMoney.Text = "0.00";
            }
            if (reader != null)
            {
                reader.Close();
            }
            // The labels show a one-based page number and total page count, taken from the
            // GridView after the bind.
            this.AllPageLabel.Text = Convert.ToString(this.GridView1.PageCount);
            this.CurrentlyPageLabel.Text = Convert.ToString(this.GridView1.PageIndex + 1);
            this.btnFirst.CommandName = "1";
            // CommandName holds one-based page numbers, and PagerButtonClick subtracts one from
            // them. For example, with PageIndex 2 of 5 pages, Prev gets "2", Next gets "4" and
            // Last gets "5". On the first page, Prev stays "1".
            this.btnPrev.CommandName = (this.GridView1.PageIndex == 0) ? "1" : this.GridView1.PageIndex.ToString();
            this.btnNext.CommandName = (this.GridView1.PageCount == 1) ? this.GridView1.PageCount.ToString() : ((this.GridView1.PageIndex + 2)).ToString();
            this.btnLast.CommandName = this.GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover colouring is attached to the header and data rows only, not to footer or pager
            // rows.
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// The ViewState direction flag is shared by all columns and flips on every click. So the
        /// first sort is descending, the next is ascending, and so on, even after switching to
        /// another column.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string str = "";
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "";
            }
            str = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            this.DataBindToGridview(str, this.CreateMidSql());
            // The clause is saved only after the bind, and later paging or searching reads it back
            // from SortText. DataBindToGridview's pattern check still applies to it.
            this.SortText.Value = str;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Sets PageIndex from the button's stored one-based number. A CommandName that
                // cannot be converted lands in the catch and shows an alert.
                this.GridView1.PageIndex = Convert.ToInt32(((LinkButton) sender).CommandName) - 1;
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
            }
            catch
            {
                base.Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int result;
                if (this.GoPage.Text.Trim().ToString() == "")
                {
                    base.Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if ((this.GoPage.Text.Trim().ToString() == "0") || (Convert.ToInt32(this.GoPage.Text.Trim().ToString()) > this.GridView1.PageCount))
                {
                    base.Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (this.GoPage.Text.Trim() != "")
                    {
                        result = int.Parse(this.GoPage.Text.Trim()) - 1;
                        // A negative entry such as "-1" passes the checks above, but it gives
                        // result -2 and fails this range test, so the page stays where it was.
                        if ((result >= 0) && (result < this.GridView1.PageCount))
                        {
                            this.GridView1.PageIndex = result;
                        }
                    }
                }
                // The grid is rebound on every path, including after an alert, so the list is
                // still drawn on the postback.
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
            }
            catch
            {
                // After a parse failure, the current page is redrawn before the alert is written.
                this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
                base.Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            this.DataBindToGridview(this.SortText.Value, this.CreateMidSql());
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the same page starts a fresh GET, which clears the filters, the sort
            // and the page position.
            base.Response.Redirect("FkFapiao.aspx");
        }
    }
}
