/*
 * Lists printed-material usage records joined to their item names. The list can be filtered by
 * recipient text, item and a date range, and the page shows a total quantity, a record count and
 * custom paging links. Every rebind goes through DataBindToGridview. It takes the sort clause kept
 * in the SortText hidden field and the WHERE fragment that CreateMidSql rebuilds from the current
 * filter controls, so search, paging, sorting and delete all keep the same filter and order.
 * Selected rows are read from the CheckSelect checkbox and LabVisible label in each grid row. They
 * are then either deleted in place or passed as an id to the show and update pages.
 */
namespace mivetia.ShiChang.YinShuaPin
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using ixvetro.Public;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;

    public class YinShuaPinLy : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected DropDownList YinShuaID;
        protected TextBox LingYong;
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

        /// <summary>
        /// Data helper used for every query, permission check and log entry on this page; list
        /// wraps it for dropdown binding and is created in Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        BindDrowDownList list = null;
        /// <summary>
        /// Builds the filter as a chain of " and ..." fragments meant to follow "where 1=1", so an
        /// empty result leaves the query unfiltered. Each input goes through GetFormatStr before
        /// being quoted into the text. The date condition applies only when both dates are filled
        /// in; a single date is ignored.
        /// </summary>
        public string CreateMidSql()
        {
            string strSelected = string.Empty;
            if (LingYong.Text != "")
            {
                strSelected = strSelected + " and LingYong like '%" + List.GetFormatStr(LingYong.Text) + "%'";
            }
            if (YinShuaID.SelectedValue != "")
            {
                strSelected = strSelected + " and YinShuaID = '" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            }
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string Start = List.GetFormatStr(Starttime.Text);
                string End = List.GetFormatStr(Endtime.Text);
                // The datediff checks also keep rows on the same day as Start or End. A row timed
                // later in the day on the end date therefore still matches, even though it falls
                // after End when End carries no time part.
                strSelected = strSelected + " and ((Shijian between '" + Start + "'and  '" + End + "') or datediff(dd,Shijian,'" + Start + "')=0 or datediff(dd,Shijian,'" + End + "')=0)";
            }



            return strSelected;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, postbacks included, because list is an instance field and
            // each request gets a new page object.
            list = new BindDrowDownList(List);
            // Without a session user, the script sends the top window back to the login page, and
            // Response.End stops the request before any data is bound.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Dropdown items, client attributes, the first grid bind and permissions are set
                // only on the first GET; postbacks rely on what view state carries back.
                if (!this.Page.IsPostBack)
                {
                    string strsql = @"select id,Mingcheng from qp_crm_YinShuaPin";
                    list.Bind_DropDownList_kong(YinShuaID, strsql, "id", "Mingcheng");
                    //页面属性定义
                    BindAttribute();
                    // SortText is empty on the first load, which CheckSort accepts, so the first
                    // list comes back without an order by clause.
                    this.DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();

                }
            }

        }
        /// <summary>
        /// Each button's visibility is driven by its own permission code, checked against the
        /// user's permission string in Session["perstr"]. The date boxes are made read-only so they
        /// cannot be typed into directly.
        /// </summary>
        public void Bindquanxian()
        {
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            List.QuanXianVis(AddData, "jjjj3bb", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "jjjj3bd", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "jjjj3bc", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "jjjj3be", Session["perstr"].ToString());
        }
        public void BindAttribute()//绑定属性
        {
            // Enter in the recipient box clicks SearchData and returns false, which suppresses the
            // browser's default Enter submit.
            LingYong.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// Lets through only an empty or whitespace string, or "order by &lt;column&gt;" with an
        /// optional "desc"; anything else, null included, becomes "" and the data is shown
        /// unsorted. For example, " order by A.Shijian desc" is kept, while " order by Shijian asc"
        /// is dropped because only desc is accepted.
        /// </summary>
        private string CheckSort(string Sqlsort)
        {
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^\s*(order by\s+[\w\.\[\]]+(\s+desc)?)?\s*$", RegexOptions.IgnoreCase))
            {
                return "";
            }
            return Sqlsort;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Applied to every sort value, whether it comes straight from GridView1_Sorting or
            // back from the hidden field on the client.
            Sqlsort = CheckSort(Sqlsort);
            // The row, total and count queries share the same join and "where 1=1" base.
            // SqlCreate's " and ..." fragments therefore attach to each of them the same way,
            // keeping the rows, the total and the count consistent.
            String Count_Sql = @"select A.Username as AUsername,A.Realname as ARealname,A.id,A.YinShuaID,A.LingYong,A.Shijian,A.Shuliang,D.Mingcheng as YinShua from [qp_crm_YinShuaPinLy] as [A] inner join [qp_crm_YinShuaPin] as [D] on [A].[YinShuaID] = [D].id where 1=1";
            String Count_Sql1 = Count_Sql + SqlCreate;

            String Count_Sql2 = @"select sum(A.Shuliang) as AllShuliang from [qp_crm_YinShuaPinLy] as [A] inner join [qp_crm_YinShuaPin] as [D] on [A].[YinShuaID] = [D].id where 1=1 " + SqlCreate + " ";
            // Sums Shuliang over all filtered rows, not just the page shown.
            SqlDataReader SqlReader1 = List.GetList(Count_Sql2);

            // The total shows 0.00 when the reader is null, no row comes back, or formatting
            // throws.
            if (SqlReader1 != null && SqlReader1.Read())
            {
                try
                {
                    // The N format adds group separators and the culture's default decimals, so a
                    // sum of 1234.5 shows as 1,234.50 under an en-US culture.
                    AllMoney.Text = string.Format("{0:N}", SqlReader1["AllShuliang"]);
                }
                catch
                {
                    AllMoney.Text = "0.00";
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            // The reader is closed here on both paths, before the grid query opens another.
            if (SqlReader1 != null)
            {
                SqlReader1.Close();
            }

            string SqlStr = "" + Count_Sql1 + " "
+ Sqlsort + "";
            // The grid gets the whole filtered, sorted result and splits it into pages using the
            // PageIndex set by the pager handlers before this call.
            GridView1.DataSource = List.GetGrid_Pages_not(SqlStr);
            GridView1.DataBind();

            String Count_Sql3 = "select count(A.id) from [qp_crm_YinShuaPinLy] as [A] inner join [qp_crm_YinShuaPin] as [D] on [A].[YinShuaID] = [D].id where 1=1";
            String Count_Sql4 = Count_Sql3 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Count_Sql4) + "";
            // PageCount and PageIndex are read after DataBind, so the labels reflect the paging of
            // the freshly bound data.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

            // The pager links carry one-based page numbers, which PagerButtonClick turns back into
            // a zero-based index. They are recalculated on every bind because they depend on the
            // current page. For example, with PageIndex 2 of 5 pages, prev is "2", next is "4" and
            // last is "5"; with a single page, next stays at "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() :
               (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();

        }

        /// <summary>
        /// Only header and data rows get the hover handlers; footer, pager and other row types are
        /// left unchanged.
        /// </summary>
        protected void GridView1_RowDataBound(Object sender,
           System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            //为隔行变色和光条变色初始化事件
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    //不光对Row的背景色有效,对模板列也有效
                    e.Row.Attributes.Add("onmouseover", "javascript:setMouseOverColor(this);");
                    e.Row.Attributes.Add("onmouseout", "javascript:setMouseOutColor(this);");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 取得选中的GridView行的主键ID
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Starting from "0" means the list always holds at least one id. With nothing checked
            // the delete becomes "in (0)", and with ids 5 and 7 checked it returns "0,5,7".
            string strSelected = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvRow = GridView1.Rows[i];
                CheckBox cbSelect = (CheckBox)gvRow.FindControl("CheckSelect");
                Label LabVisible = (Label)gvRow.FindControl("LabVisible");
                if (cbSelect.Checked)
                {
                    if (strSelected == "")
                    {
                        strSelected = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strSelected = strSelected + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strSelected;
        }

        /// <summary>
        /// Scans rows the same way as the id helpers but joins the LabNameVisible text of each
        /// checked row; with none checked it returns an empty string.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string strSelected = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvRow = GridView1.Rows[i];
                CheckBox cbSelect = (CheckBox)gvRow.FindControl("CheckSelect");
                Label LabNameVisible = (Label)gvRow.FindControl("LabNameVisible");
                if (cbSelect.Checked)
                {
                    if (strSelected == "")
                    {
                        strSelected = LabNameVisible.Text.ToString();
                    }
                    else
                    {
                        strSelected = strSelected + "," + LabNameVisible.Text.ToString();
                    }
                }
            }
            return strSelected;
        }

        private string CheckCbxUpdate()
        {
            // Returns "" when nothing is checked and a comma-separated list such as "5,7" when
            // several rows are; that string goes into the id query value unchanged.
            string strSelected = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gvRow = GridView1.Rows[i];
                CheckBox cbSelect = (CheckBox)gvRow.FindControl("CheckSelect");
                Label LabVisible = (Label)gvRow.FindControl("LabVisible");
                if (cbSelect.Checked)
                {
                    if (strSelected == "")
                    {
                        strSelected = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strSelected = strSelected + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strSelected;
        }
        /// <summary>
        /// One direction flag in view state is shared by all columns and flips on each click. The
        /// first click sorts descending and the next ascending, and switching columns keeps
        /// toggling rather than resetting.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string Sqlsort = "";
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("").Equals(0)))
                this.ViewState["SortDirection"] = " desc";
            else this.ViewState["SortDirection"] = "";
            Sqlsort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            this.DataBindToGridview(Sqlsort, CreateMidSql());
            // Stored in the hidden field so later paging, search and delete postbacks reuse the
            // same order; the bind above already used Sqlsort directly.
            SortText.Value = Sqlsort;
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a one-based page number set in DataBindToGridview. If the
                // conversion throws, only the alert is written and the grid is not rebound.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)//跳页
        {
            try
            {
                // Empty input, "0" and numbers above PageCount get an alert and keep the current
                // page, and non-numeric text makes Convert.ToInt32 throw into the catch. A
                // negative number passes both checks but fails the range test below, so the page
                // also stays the same.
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
                        int index = int.Parse(GoPage.Text.Trim()) - 1;
                        if (index >= 0 && index < GridView1.PageCount)
                        {
                            GridView1.PageIndex = index;
                        }
                    }
                }
                // The grid is rebound on every path, including the alert branches, so the page
                // labels and pager links match the page index in force.
                this.DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                this.DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            this.DataBindToGridview(SortText.Value, CreateMidSql());
        }

        /// <summary>
        /// Deletes every checked record in one statement, writes a log entry, then rebinds with the
        /// current filter and sort so the list drops the removed rows.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string IdCollection = CheckCbxDel();
            string Strexec = "  Delete from qp_crm_YinShuaPinLy" + "  where ID in (" + IdCollection + ")";
            List.ExeSql(Strexec);
            List.InsertLog("删除印刷品领用", "印刷品领用记录");
            this.DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPinLy_add.aspx");
        }
        /// <summary>
        /// Show and update pass the checked ids from CheckCbxUpdate as the id query value of their
        /// target pages.
        /// </summary>
        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPinLy_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPinLy_update.aspx?id=" + CheckCbxUpdate() + "");
        }




        protected void Button2_Click(object sender, EventArgs e)
        {
            // Reloading the page as a fresh request clears the filter boxes, the sort field and
            // view state, so the full list comes back.
            Response.Redirect("YinShuaPinLy.aspx");
        }


    }
}
