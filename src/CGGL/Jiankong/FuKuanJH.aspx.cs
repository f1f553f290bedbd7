/*
 * Lists qp_crm_FuKuanJH rows whose purchase owners the signed-in user monitors, with filters,
 * sorting, paging and a total of Jine. CreateMidSql turns the filter controls into extra AND
 * clauses. DataBindToGridview appends them to three queries that share one FROM and WHERE: the
 * rows, their count and the amount sum. Every handler ends in DataBindToGridview with
 * CreateMidSql() and the sort text kept in the hidden SortText field, so filters, sort and page
 * index carry across postbacks together.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace mivetia.CGGL.Jiankong
{
    public partial class FuKuanJH : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Each clause starts with " and" because it is appended straight after the fixed WHERE in
        /// DataBindToGridview. Empty controls add nothing, so with no filters set the result is an
        /// empty string.
        /// </summary>
        public string CreateMidSql()
        {
            string Strsql = string.Empty;


            if (CgId.Text != "")
            {
                Strsql = Strsql + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                Strsql = Strsql + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            if (Huikuan.SelectedValue != "")
            {
                Strsql = Strsql + " and [A].Huikuan = '" + List.GetFormatStr(Huikuan.SelectedValue) + "'";
            }
            // The range applies only when both dates are filled, and one alone is ignored. BETWEEN
            // compares full datetimes, so a payment stamped at 15:00 on the end day lies past the
            // end value's midnight and is missed. The datediff day checks equal to 0 keep such
            // rows on either boundary day.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = List.GetFormatStr(Starttime.Text);
                string end = List.GetFormatStr(Endtime.Text);
                Strsql = Strsql + " and ((HuikuanRq between '" + start + "'and  '" + end + "') or datediff(dd,HuikuanRq,'" + start + "')=0 or datediff(dd,HuikuanRq,'" + end + "')=0)";
            }
            return Strsql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (this.Page.IsPostBack == false)
            {
                // Attributes are added only on the first load, and ASP.NET carries them in view
                // state across postbacks.
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
        }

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
        /// Lets through only the shape GridView1_Sorting builds: "order by", one name made of word
        /// characters, dots and brackets, and an optional " desc". Anything else, including an
        /// empty SortText, returns an empty string, and the query then runs with no ORDER BY. "
        /// order by A.Jine desc" passes, while " order by Jine, Id" returns empty.
        /// </summary>
        private static string SortSql(string sort)
        {
            if (string.IsNullOrEmpty(sort)) return string.Empty;
            return Regex.IsMatch(sort, @"^\s*order by [\w\.\[\]]+( desc)?$", RegexOptions.IgnoreCase) ? sort : string.Empty;
        }

        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            Sqlsort = SortSql(Sqlsort);
            // CHARINDEX keeps purchases whose D.Username appears in the comma-separated RyUsername
            // list stored for the current user in qp_crm_JianKong. Both sides are wrapped in
            // commas so only whole names match: the list "ab,c" becomes ",ab,c,", which contains
            // ",c," but not ",a,". If the user has no JianKong row, the concatenation is NULL
            // under SQL Server's default settings and no rows match.
            string sqlwhere = "select A.Username as AUsername,A.Realname as ARealname,A.*,C.ZhuJi as GysName,C."
                              + "id as GysId,D.Zhuti as CgName,D.Username,D.Realname from [qp_crm_FuKuanJH] as [A]"
                              + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  "
                              + "inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 "
                              + "and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            string Strsql = sqlwhere + SqlCreate;
            string sql = "" + Strsql + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
            // The count and the sum repeat the same joins, WHERE and filter text, so both labels
            // describe the rows the grid pages through.
            string sqlAll = "select count(A.id) from [qp_crm_FuKuanJH] as [A]"
                            + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  "
                            + "inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 "
                            + "and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
            string SqlAll = sqlAll + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SqlAll) + "";

            string sqlAll1 = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]"
                            + "  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  "
                            + "inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 "
                            + "and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate+" ";
            SqlDataReader dr = List.GetList(sqlAll1);
            if (dr != null && dr.Read())
            {
                try
                {
                    // SUM over no rows returns NULL, which reads as an empty string here, so an
                    // empty result shows 0.00. {0:N} gives two decimals with group separators, so
                    // 1234.5 shows as 1,234.50 in an en-US culture.
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", dr["AllShuliang"]);
                    }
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
            if (dr != null)
            {
                dr.Close();
            }

            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            // Each CommandName holds the 1-based page that PagerButtonClick turns back into an
            // index. On page 3 of 5 (PageIndex 2), Prev gets "2", Next "4" and Last "5", and on
            // the first page Prev stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            string sExpression = "";
            // The direction flips on every sort click, whatever the column: the first click sorts
            // descending and the next ascending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sExpression = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            // The grid binds with the new expression before it is stored in SortText, and later
            // paging and search postbacks read it from there.
            DataBindToGridview(sExpression, CreateMidSql());
            SortText.Value = sExpression;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A CommandName that is not a number goes to the catch, which shows the alert and
                // does not rebind.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch { Response.Write("<script language='javascript'>alert('没有这么多页！');</script>"); }

        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Every path rebinds, and bad input only adds an alert. Text that is not a number
                // makes Convert.ToInt32 throw, and the catch rebinds and alerts. Input -1 passes
                // both checks and gives i = -2, so PageIndex stays unchanged.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                    else
                        if (GoPage.Text.Trim() != "")
                        {
                            int i = int.Parse(GoPage.Text.Trim()) - 1;
                            if (i >= 0 && i < GridView1.PageCount)
                            {
                                GridView1.PageIndex = i;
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
            // Rebinds with the current filters and does not reset PageIndex.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // A fresh GET clears the filters, the stored sort and the paging state.
            Response.Redirect("FuKuanJH.aspx");
        }
    }
}
