/*
 * Lists invoice records from qp_crm_KaiPiao with their type, contract and the contract's customer,
 * filtered by contract subject, customer, content and invoice date, with a total amount and count
 * over all matching rows. CreateMidSql turns the filter boxes into where clauses and a flat
 * name/value parameter list; DataBindToGridview feeds both to a totals query and a row query, then
 * sets the pager buttons. Sort, page and search handlers all rebind through DataBindToGridview,
 * and the order by text travels in the SortText hidden field between postbacks.
 */
namespace mivetia.Caiwu.SkFapiao
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using ixvetro.Public;

    /// <summary>
    /// 收款发票（开票记录）列表（付款发票列表的样式）：按合同、客户、开票日期、内容查询，金额合计；点一行查看（SkFapiao_show.aspx）
    /// </summary>
    public partial class SkFapiao : System.Web.UI.Page
    {
        Db List = new Db();

        /// <summary>
        /// 查询条件（值作为参数传入）
        /// </summary>
        private string CreateMidSql(List<object> parameters)
        {
            // Each non-empty box adds one clause and its name/value pair in that order. Example:
            // Neirong "fee" adds " and A.Neirong like @neirong" and the pair "@neirong", "%fee%";
            // empty boxes add nothing.
            string SqlCreate = string.Empty;
            if (HtDdName.Text != "")
            {
                SqlCreate = SqlCreate + " and D.Zhuti like @htname";
                parameters.AddRange(new object[] { "@htname", "%" + HtDdName.Text + "%" });
            }
            if (KhName.Text != "")
            {
                SqlCreate = SqlCreate + " and C.ZhuJiJc like @khname";
                parameters.AddRange(new object[] { "@khname", "%" + KhName.Text + "%" });
            }
            if (Neirong.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Neirong like @neirong";
                parameters.AddRange(new object[] { "@neirong", "%" + Neirong.Text + "%" });
            }
            DateTime start;
            DateTime end;
            // Both dates must be present and parse or no date condition is added. An end value
            // with a time of day is cut to its date and moved one day on, so records anywhere on
            // the end day are included.
            if (Starttime.Text != "" && Endtime.Text != "" && DateTime.TryParse(Starttime.Text, out start) && DateTime.TryParse(Endtime.Text, out end))
            {
                // 含结束那一天的全天
                SqlCreate = SqlCreate + " and A.Riqi >= @start and A.Riqi < @end";
                parameters.AddRange(new object[] { "@start", start.Date });
                parameters.AddRange(new object[] { "@end", end.Date.AddDays(1) });
            }
            return SqlCreate;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                BindAttribute();
                // SortText is empty on first load, so the first list comes out in the query's
                // default order.
                DataBindToGridview(SortText.Value);
                Bindquanxian();
            }
        }

        public void Bindquanxian()
        {
            List.QuanXianVis(GridView1, "iiii5", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // Go-to-page posts back only when chkyema returns true.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // The hidden field is part of the posted form, so only "" or " order by <column>" with
            // an optional " desc" is kept; any other text turns into no sort.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            // The customer is reached through the contract, so a record appears only when its HtDd
            // contract and that contract's KhId customer exist, the customer's IfDel is 0, and
            // Leixing matches a row.
            string From = " from [qp_crm_KaiPiao] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0";
            List<object> parameters = new List<object>();
            string SqlCreate = CreateMidSql(parameters);
            // The same clauses and parameters drive both queries, so the total and count cover all
            // filtered records across every page.
            using (SqlDataReader dr = List.GetList("select sum(A.Jine) as AllShuliang,count(A.id) as AllCount" + From + SqlCreate, parameters.ToArray()))
            {
                if (dr.Read())
                {
                    // With no matching records SUM is NULL and 0.00 is shown instead.
                    AllMoney.Text = dr["AllShuliang"] == DBNull.Value ? "0.00" : string.Format("{0:N}", dr["AllShuliang"]);
                    CountsLabel.Text = "" + dr["AllCount"] + "";
                }
            }
            GridView1.DataSource = List.GetGrid_Pages_not("select A.id,A.Riqi,A.Neirong,A.Jine,A.Haoma,A.Qici,A.Huikuan,A.Realname,B.Name as LeixingName,D.Zhuti as HtDdName,C.ZhuJiJc as KhName" + From + SqlCreate + " " + Sqlsort, parameters.ToArray());
            GridView1.DataBind();
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Command names hold 1-based target pages. Example: PageIndex 0 of 5 pages gives
            // previous "1" and next "2"; on PageIndex 3, previous "3" and next "5".
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // A single direction entry serves every column, starting with " desc" and flipping on
            // each sort click.
            if ((ViewState["SortDirection"] == null) || (ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                ViewState["SortDirection"] = " desc";
            }
            else
            {
                ViewState["SortDirection"] = "";
            }
            string str = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(str);
            // Saved after binding so later page changes and searches reuse the chosen order.
            SortText.Value = str;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A command name that does not convert or an index the grid refuses shows the
                // alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value);
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            int page;
            if (GoPage.Text.Trim() == "")
            {
                Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
            }
            else if (!int.TryParse(GoPage.Text.Trim(), out page))
            {
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
            else if (page < 1 || page > GridView1.PageCount)
            {
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            }
            else
            {
                GridView1.PageIndex = page - 1;
            }
            // Rebinding runs after every branch, so invalid input still leaves the current page
            // drawn.
            DataBindToGridview(SortText.Value);
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Back to the first page because the new filter may match fewer pages.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading the page drops all posted filter values and the saved sort.
            Response.Redirect("SkFapiao.aspx");
        }
    }
}
