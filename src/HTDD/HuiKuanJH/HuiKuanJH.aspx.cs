/*
 * Lists the session user's payment-plan rows from qp_crm_HuiKuanJH, joined to contract and
 * customer, in a paged, sortable grid with filters, a row count and an amount total. CreateMidSql
 * turns the filter boxes into extra WHERE conditions. DataBindToGridview runs the grid, count and
 * sum queries with those conditions and the sort string held in the SortText hidden field. The
 * search, sort, pager, go-to-page and delete handlers each rebind through that pair, so filters
 * and sort carry across paging. The add, show and update buttons redirect to sibling pages,
 * passing the checked row ids in the query string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;

namespace mivetia.HTDD.HuiKuanJH
{
    public class HuiKuanJH : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox HtDdName;
        protected TextBox KhName;
        protected DropDownList Huikuan;
        protected TextBox Starttime;
        protected TextBox Endtime;
        protected Button SearchData;
        protected Button Button2;
        protected GridView GridView1;
        protected Label AllMoney;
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

        /// <summary>
        /// Db helper behind every query, formatting call and log entry on this page; Page_Load also
        /// passes it into the dropdown binder.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// Created in each Page_Load around List, so it is null until then.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// Returns zero or more conditions, each beginning with " and", because DataBindToGridview
        /// appends the result right after its fixed WHERE clause; with no filter set it returns an
        /// empty string. Text boxes go through GetFormatStr, while the Huikuan dropdown value is
        /// inserted as it stands.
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
            if (string.Compare(this.Huikuan.SelectedValue, "") != 0)
            {
                Str = Str + " and [A].Huikuan = '" + Huikuan.SelectedValue + "'";
            }
            // The date filter applies only when both ends are filled; a single end is ignored. The
            // datediff(dd, …)=0 alternatives keep rows that fall on the end day itself: a row
            // timed in the afternoon of the end day lies past BETWEEN's midnight upper bound, but
            // its day difference to Endtime is 0, so it is still listed.
            if ((string.Compare(this.Starttime.Text, "") != 0) && (string.Compare(this.Endtime.Text, "") != 0))
            {
                Str = Str + " and ((HuikuanRq between '" + List.GetFormatStr(Starttime.Text) + "'" + "and  '" + List.GetFormatStr(Endtime.Text) + "') " + "or datediff(dd,HuikuanRq,'" + List.GetFormatStr(Starttime.Text) + "')=0 " + "or datediff(dd,HuikuanRq,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }

            return Str;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session username, the page sends script that shows a login-timeout alert
            // and moves the parent window to /main_d.aspx; Response.End stops the rest of the page
            // from running.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            // Binding happens only on the first GET; on postbacks the grid comes from view state
            // until a handler rebinds it. Bindquanxian reads Session["perstr"], which must
            // therefore be set, or ToString fails.
            if (!Page.IsPostBack)
            {
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }
        /// <summary>
        /// 绑定权限
        /// </summary>    
        public void Bindquanxian()
        {
            // Each of the four action buttons is passed to QuanXianVis with its own code, together
            // with the session's perstr string, which decides whether that button is shown.
            this.List.QuanXianVis(this.AddData, "cccc4b", Session["perstr"].ToString());
            this.List.QuanXianVis(this.UpdateData, "cccc4d", Session["perstr"].ToString());
            this.List.QuanXianVis(this.ShowData, "cccc4c", Session["perstr"].ToString());
            this.List.QuanXianVis(this.DelData, "cccc4e", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            // These boxes are rendered readonly so the user cannot type into them; the rest of the
            // page reads their Text as filter values.
            this.HtDdName.Attributes.Add("readonly", "readonly");
            this.KhName.Attributes.Add("readonly", "readonly");
            this.Starttime.Attributes.Add("readonly", "readonly");
            this.Endtime.Attributes.Add("readonly", "readonly");
            //绑定事件
            this.SearchData.Attributes["onclick"] = "javascript:return showwait();";
            this.AddData.Attributes["onclick"] = "javascript:return showwait();";
            // Update, Show and Delete run client checks first; returning false from onclick stops
            // the postback, so the server handlers run only when the check passes.
            this.UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            this.DelData.Attributes["onclick"] = "javascript:return delcheck();";
            this.ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }
        /// <summary>
        /// Binds the grid and then fills the total count, the Jine sum and the pager from the same
        /// filter fragment, so all three always describe the same set of rows.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Sqlsort must be empty or " order by " followed only by word characters, dots,
            // brackets, commas and spaces. " order by A.Jine desc" passes; a value with a quote or
            // a minus sign is replaced by an empty string, which gives the unsorted query.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Sqlsort ?? "", @"^( order by [\w\.\[\], ]+)?$"))
            {
                Sqlsort = "";
            }

            // Fixed base: rows whose customer is not deleted and belongs to the session username.
            // A.Username and A.Realname are aliased because C's columns would otherwise clash with
            // A.*.
            string PageSql = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName from [qp_crm_HuiKuanJH] as [A] " +
                             " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id " +
                             " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string SqlCreate_temp = PageSql + SqlCreate;

            //绑定GridView1所需数据
            string Sql;
            Sql = "" + SqlCreate_temp + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(Sql);
            GridView1.DataBind();

            //绑定页数情况
            string CountSql;
            // Counts every matching row, not only the rows on the current page, and needs no ORDER
            // BY.
            CountSql = "select count(A.id) from [qp_crm_HuiKuanJH] as [A] " +
                      " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id " +
                      " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'" + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(CountSql) + "";    //纯数据显示

            string ShuliangSql;
            // Sums Jine over every matching row, so the total ignores paging.
            ShuliangSql = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJH] as [A] " +
                      " inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id " +
                      " inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' " + SqlCreate + " ";
            SqlDataReader sr = List.GetList(ShuliangSql);
            // SUM over no rows yields NULL, which reads as "" and becomes "0.00"; otherwise {0:N}
            // gives group separators and two decimals, for example 1234.5 becomes "1,234.50" in an
            // en-US culture. A read failure also falls back to "0.00".
            if (sr != null && sr.Read() == true)
            {
                try
                {
                    if (sr["AllShuliang"].ToString() == "")
                    {
                        this.AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", sr["AllShuliang"]);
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
            // The reader is closed on every path where it was opened.
            if (sr != null) sr.Close();

            //绑定页数情况
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // Each CommandName holds a 1-based target page that PagerButtonClick reads. On
            // zero-based index 3 (page 4), Prev gets "3" and Next gets "5"; on index 0, Prev stays
            // "1"; when there is only one page, Next is "1" as well.
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// Adds hover colouring to the header and data rows. In data rows, when JfJL reads "1",
        /// Label1 gets a payment link that calls openhkxx with that row's jfid; any other value
        /// clears it.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.Header) || (e.Row.RowType == DataControlRowType.DataRow))
            {
                //移动表数据变色
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label jfid = (Label)e.Row.FindControl("jfid");
                Label sjlj = (Label)e.Row.FindControl("Label1");

                if (JfJL.Text == "1")
                {
                    sjlj.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openhkxx(" + jfid.Text + ")'><img src=\"/images/r/b.png\" border=0/>回款</a>";
                }
                else
                {
                    sjlj.Text = "";
                }
            }


        }
        /// <summary>
        /// 计算CheckBox的点中情况 
        /// </summary>    
        private string CheckCbxDel()
        {
            string NumberList = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow currentRow = GridView1.Rows[i];
                CheckBox ckb = (CheckBox)currentRow.FindControl("CheckSelect");
                Label Lab = (Label)currentRow.FindControl("LabVisible");
                if (ckb.Checked == true)
                {
                    if (NumberList == "")
                    {
                        NumberList = Lab.Text.ToString();
                    }
                    else
                    {
                        NumberList = NumberList + "," + Lab.Text.ToString();
                    }
                }
            }
            return NumberList;
        }

        /// <summary>
        /// Same walk as CheckCbxDel, but it joins the LabNameVisible texts and starts empty, so
        /// nothing checked gives "".
        /// </summary>
        private string CheckCbxNameDel()
        {
            string NumberList = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow currentRow = GridView1.Rows[i];
                CheckBox ckb = (CheckBox)currentRow.FindControl("CheckSelect");
                Label Lab = (Label)currentRow.FindControl("LabNameVisible");
                if (ckb.Checked == true)
                {
                    if (NumberList == "")
                    {
                        NumberList = Lab.Text.ToString();
                    }
                    else
                    {
                        NumberList = NumberList + "," + Lab.Text.ToString();
                    }
                }
            }
            return NumberList;
        }

        /// <summary>
        /// Starts empty, so nothing checked gives "" and ids 5 and 9 give "5,9"; the show and
        /// update pages receive this string as their id parameter.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string NumberList = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow currentRow = GridView1.Rows[i];
                CheckBox ckb = (CheckBox)currentRow.FindControl("CheckSelect");
                Label Lab = (Label)currentRow.FindControl("LabVisible");
                if (ckb.Checked == true)
                {
                    if (NumberList == "")
                    {
                        NumberList = Lab.Text.ToString();
                    }
                    else
                    {
                        NumberList = NumberList + "," + Lab.Text.ToString();
                    }
                }
            }
            return NumberList;
        }

        /// <summary>
        /// One direction flag in ViewState is shared by all columns and flips on each click: the
        /// first sort is " desc", the next is ascending even if it is on another column, then desc
        /// again.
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
            // The sort is stored after binding so that later paging and searches reuse it through
            // SortText.Value.
            this.SortText.Value = Sqlsort;
        }
        /// <summary>
        /// Shared by the four pager links. The 1-based CommandName minus 1 becomes PageIndex before
        /// rebinding; any exception shows a "no such page" alert and leaves the grid as it was.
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
        /// Jumps to a typed page. An empty entry, "0", or a number above PageCount only shows an
        /// alert and rebinds the current page. Non-numeric text makes Convert throw, and the catch
        /// rebinds and alerts. "-2" passes the first checks, but showpage = -3 fails the range
        /// test, so the page stays the same.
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
        /// Deletes the checked ids through CheckCbxDel's list; with nothing checked the list is
        /// "0", so only an ID of 0 would match. The page then logs the delete and rebinds with the
        /// current filters and sort.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string DelList = CheckCbxDel();
            string Sql = "  Delete from qp_crm_HuiKuanJH  where ID in (" + DelList + ")";
            List.ExeSql(Sql);
            List.InsertLog("删除回款计划", "回款计划");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJH_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJH_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJH_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself makes a fresh GET, so filters, sort and page index
            // return to their defaults.
            Response.Redirect("HuiKuanJH.aspx");
        }
    }

}
