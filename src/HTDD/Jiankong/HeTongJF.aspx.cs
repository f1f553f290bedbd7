/*
 * Lists contract plan rows from qp_crm_HeTongJF, joined to product, contract and customer, for
 * customers owned by users the session user supervises. The page uses a paged, sortable grid with
 * contract, customer, product and date filters. CreateMidSql builds the extra conditions;
 * DataBindToGridview runs the grid and count queries with them and with the sort kept in SortText.
 * The search, sort, pager and go-to-page handlers each rebind through that pair.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace mivetia.HTDD.Jiankong
{
    public class HeTongJF : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox HtDdName;
        protected TextBox KhName;
        protected TextBox CpName;
        protected TextBox Starttime;
        protected TextBox Endtime;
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
        protected HtmlInputHidden SortText;
        protected TextBox KhId;
        protected TextBox CpId;
        protected TextBox HtDd;

        //实例化一个对象
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        //实例化绑定下拉列表对象

        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Returns " and …" conditions that are appended after the fixed WHERE clause, or an empty
        /// string when no filter is set; CpId adds a product filter.
        /// </summary>
        public string CreateMidSql()
        {
            string Str = string.Empty;
            if (string.Compare(this.HtDd.Text, "") != 0)
            {
                Str = Str + " and A.HtDd = '" + List.GetFormatStr(this.HtDd.Text) + "'";
            }
            if (string.Compare(this.KhId.Text, "") != 0)
            {
                Str = Str + " and [D].KhId = '" + List.GetFormatStr(this.KhId.Text) + "'";
            }
            if (string.Compare(this.CpId.Text, "") != 0)
            {
                Str = Str + " and A.CpId = '" + List.GetFormatStr(this.CpId.Text) + "'";
            }
            if ((string.Compare(this.Starttime.Text, "") != 0) && (string.Compare(this.Endtime.Text, "") != 0))
            {
                // Same two-ended date rule as on the payment pages, applied to ShijianJh: both
                // ends are needed, and rows on either end day are kept through datediff.
                Str = Str + " and ((ShijianJh between '" + List.GetFormatStr(Starttime.Text) + "'" + "and  '" + List.GetFormatStr(Endtime.Text) + "') " + "or datediff(dd,ShijianJh,'" + List.GetFormatStr(Starttime.Text) + "')=0 " + "or datediff(dd,ShijianJh,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return Str;
        }

        /// <summary>
        /// Stops without a session username; on the first GET it sets attributes and binds with the
        /// default empty sort.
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

            if (!Page.IsPostBack)
            {
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }

        public void BindAttribute()
        {
            this.HtDdName.Attributes.Add("readonly", "readonly");
            this.KhName.Attributes.Add("readonly", "readonly");
            this.CpName.Attributes.Add("readonly", "readonly");
            this.Starttime.Attributes.Add("readonly", "readonly");
            this.Endtime.Attributes.Add("readonly", "readonly");
            //绑定事件
            this.SearchData.Attributes["onclick"] = "javascript:return showwait();";
            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";


        }


        /// <summary>
        /// Binds the grid and then the count and pager. Unlike the payment-plan page, there is no
        /// amount total.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty sort or " order by " followed by word characters, dots, brackets,
            // commas and spaces is kept; anything else falls back to no ordering.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.\[\], ]+)?$"))
            {
                Sqlsort = "";
            }

            // The subquery's RyUsername is treated as a comma-separated list, and both sides are
            // wrapped in commas so only whole names match. With "li,wang", owner "wang" is found
            // in ",li,wang,", but "wan" is not. With no JianKong row, the subquery is NULL, so
            // under default null concatenation CHARINDEX is NULL and no rows match.
            string PageSql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName,C.Username,C.Realname " +
                             "from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
                             " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id " +
                             " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";


            string SqlCreate_temp = PageSql + SqlCreate;

            //绑定GridView1所需数据
            string Sql;
            Sql = "" + SqlCreate_temp + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(Sql);
            GridView1.DataBind();

            //绑定页数情况
            string CountSql;
            // Repeats the joins, supervision test and filters, so the count covers every matching
            // row across all pages.
            CountSql = "select count(A.id) from [qp_crm_HeTongJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
                             " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id " +
                             " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0" + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(CountSql) + "";    //纯数据显示



            //绑定页数情况
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            this.btnFirst.CommandName = "1";
            // 1-based targets for PagerButtonClick: on index 3, Prev is "3" and Next is "5"; on
            // the first page Prev is "1".
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// Adds hover colouring to the header and data rows only.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                //移动表数据变色
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// One shared direction flag alternates between " desc" and ascending on each click,
        /// whatever the column.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else this.ViewState["SortDirection"] = "";
            Sqlsort = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(Sqlsort, CreateMidSql());
            // Kept in the hidden field so that paging and searching reuse the sort.
            this.SortText.Value = Sqlsort;
        }


        /// <summary>
        /// CommandName minus 1 becomes the zero-based PageIndex; any failure shows the "no such
        /// page" alert without rebinding.
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
                return;
            }

        }







        /// <summary>
        /// Blank, "0" or too-large entries only alert; non-numeric text throws into the catch,
        /// which rebinds and alerts; negative numbers fail the range test and leave the page
        /// unchanged.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            int showpage = int.Parse(GoPage.Text.Trim()) - 1;
                            if (showpage >= 0 && showpage < this.GridView1.PageCount)
                            {
                                GridView1.PageIndex = showpage;
                            }
                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
                return;
            }
        }
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        /// <summary>
        /// A fresh GET of the page, which clears filters, sort and page position.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTongJF.aspx");
        }
    }

}
