/*
 * Lists purchase invoices from qp_crm_Fapiao for a filter chosen by the Key query-string value,
 * with a row count, an amount total, paging and sorting. CreateMidSql turns the query string into
 * a WHERE fragment and an HTML title kept in view state. DataBindToGridview appends that fragment
 * to a base query limited to purchases whose owner is in the current user's monitored list, and
 * runs it three times: for the rows, the count and the sum. The sort clause is kept in view state
 * and in the hidden SortText field. The sorting, pager and go-to-page handlers each rebind with
 * the stored sort and a freshly built filter.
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
using ixvetro.Public;

namespace mivetia.Fenxi.Caigou
{
    public class Fapiao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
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
        /// <summary>
        /// Carries the current ORDER BY clause in the page. Page_Load copies its initial value into
        /// view state on the first load.
        /// </summary>
        protected HtmlInputHidden SortText;

        private Db List = new Db();
        //定义绑定控件类
        private BindDrowDownList list = null;

        #region 创建查询字符串
        /// <summary>
        /// 创建查询字符串(中间)
        /// </summary>
        public string CreateMidSql()
        {
            // Each Key value adds its own clause that starts with and, so the result can follow
            // the base WHERE conditions directly. Any other Key returns an empty string and leaves
            // the title unset. Key must be present, because ToString on a missing query-string
            // value throws.
            string ViewSql = string.Empty;
            //根据类型进行月汇总
            if (Request.QueryString["Key"].ToString() == "6")
            {
                // Key 6 selects one type (Leixing) and one calendar month, matched with Year and
                // Month on the invoice date Riqi.
                ViewSql = ViewSql + "  and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "' and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                // The title is stored as HTML in view state, with the type name looked up through
                // TypeCode on qp_crm_DataFile.
                this.ViewState["Title"] = "<font color=red>采购发票月度统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leixing"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //选择范围类型进行汇总
            if (Request.QueryString["Key"].ToString() == "7")
            {

                string HZ_Data = "";
                // Key 7 selects one type over a range of months. The start bound is day 1 of the
                // start month.
                HZ_Data = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string HZ_Data2 = "";
                HZ_Data2 = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                DateTime Data_Time;
                // The end bound is the last day of the end month: day 1 of the end month, plus one
                // month, minus one day. So end month 2 gives its 28th or 29th, and end month 12
                // rolls into the next year and back to the 31st. Its string form comes from
                // DateTime.ToString, so it follows the server culture.
                Data_Time = DateTime.Parse(HZ_Data2);
                Data_Time = Data_Time.AddMonths(1);
                HZ_Data2 = "" + Data_Time.AddDays(-1) + "";

                // BETWEEN against an end bound at midnight would miss invoices later on the last
                // day. So rows whose Riqi falls on the same calendar day as either bound (datediff
                // in days equal to 0) are matched as well.
                ViewSql = ViewSql + "  and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "' and ((A.Riqi between '" + HZ_Data + "'and  '" + HZ_Data2 + "') or datediff(dd,A.Riqi,'" + HZ_Data + "')=0 or datediff(dd,A.Riqi,'" + HZ_Data2 + "')=0) ";

                this.ViewState["Title"] = "<font color=red>采购发票月度统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_DataFile", Request.QueryString["Leixing"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";

            }
            //所有类型，正常月份
            if (Request.QueryString["Key"].ToString() == "8")
            {
                // Key 8 selects all types within one calendar month.
                ViewSql = ViewSql + " and Year(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(A.Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";

                this.ViewState["Title"] = "<font color=red>采购发票月度统计，</font><font color=blue>所有类型，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";
            }
            //所有类型选择范围月份
            if (Request.QueryString["Key"].ToString() == "9")
            {

                // Key 9 selects all types over a range of months. The bounds are built as for Key
                // 7, but there is no Leixing condition.
                string HZ_Data = "";
                HZ_Data = "" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "-" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "-01";
                string HZ_Data2 = "";
                HZ_Data2 = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                DateTime Data_Time;
                Data_Time = DateTime.Parse(HZ_Data2);
                Data_Time = Data_Time.AddMonths(1);
                HZ_Data2 = "" + Data_Time.AddDays(-1) + "";

                ViewSql = ViewSql + " and ((A.Riqi between '" + HZ_Data + "'and  '" + HZ_Data2 + "') or datediff(dd,A.Riqi,'" + HZ_Data + "')=0 or datediff(dd,A.Riqi,'" + HZ_Data2 + "')=0) ";

                this.ViewState["Title"] = "<font color=red>采购发票月度统计，</font><font color=blue>所有类型，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }
            return ViewSql;
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            //初始化绑定控件类
            list = new BindDrowDownList(List);
            // With no session username, a script alerts that the login timed out and redirects the
            // parent window. Response.End ends the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    this.BindAttribute();
                    // The sort clause is stored before the first bind, so pager clicks made before
                    // any sort still find it through GetSortSql.
                    this.ViewState["SortSql"] = SortText.Value;
                    this.DataBindToGridview(SortText.Value, this.CreateMidSql());
                }
            }
        }

        public void BindAttribute()
        {
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        #region 显示gridview
        /// <summary>
        /// 显示gridview
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Shows only purchases (D) whose Username appears in the comma list RyUsername stored
            // for the current user as ZgUsername in qp_crm_JianKong, and only suppliers with
            // IfDel=0. Wrapping both sides in commas matches whole names: the list ab,cd becomes
            // ,ab,cd, which contains ,ab, but not ,a,. With no JianKong row the subquery is NULL,
            // and under SQL Server's default null concatenation no row matches.
            string Create_Sql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,D.Username,D.Realname from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0" + SqlCreate;
            string a = "";
            // The sort text is placed after the whole WHERE text, so Sqlsort must be empty or an
            // ORDER BY clause.
            a = "" + Create_Sql + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(a);
            GridView1.DataBind();
            
            // Count and sum repeat the same joins and filter, so the totals cover every row of the
            // result, not only the visible page.
            string Create_Sql_count = "select count(A.id) from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0" + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Create_Sql_count) + "";

            string sql = "select sum(A.Jine) as AllShuliang from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 "+SqlCreate+" ";
            SqlDataReader dr = List.GetList(sql);
            if (dr != null && dr.Read())
            {
                try
                {
                    // SUM over no rows returns NULL, whose string form is empty. That case shows
                    // 0.00, the same as when no record is read.
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }else
                    {
                        // The N format groups digits and shows two decimals in the server culture,
                        // e.g. 1234.5 becomes 1,234.50 under en-US.
                        AllMoney.Text = String.Format("{0:N}", dr["AllShuliang"]);
                    }
                }catch
                {
                    AllMoney.Text = "0.00";
                }
                
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            // The reader is closed whether or not a row was read.
            if (dr != null)
            {
                dr.Close();
            }


            // The labels show one-based page numbers, while PageIndex is zero-based, so index 0
            // appears as page 1.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString((GridView1.PageIndex + 1));


            // Each pager button carries its target as a one-based page number in CommandName, and
            // PagerButtonClick subtracts 1 from it. On the third page (index 2), Prev holds 2 and
            // Next holds 4. On the first page, Prev stays at 1.
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page, Next points at page 1. Otherwise it is the current page plus
            // one.
            this.btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();

        }
        #endregion
        #region 自定义函数

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region 处理鼠标移动表格颜色
            // Only header and data rows get the hover handlers, so footer and pager rows keep
            // their plain style.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            #endregion
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            //排序
            string ViewSql = "";
            // The direction toggles on every sort click and is shared by all columns. A missing
            // value or desc gives ascending (an empty string), and an empty string gives desc. So
            // the first click sorts ascending and the second descending.
            if (this.ViewState["SortDirection"] != null && this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";
            // On a second click, a SortExpression of Jine yields order by Jine desc.
            ViewSql = " order by " + e.SortExpression + this.ViewState["SortDirection"];

            DataBindToGridview(ViewSql, this.CreateMidSql());
            // Saving the clause in view state and in the hidden field lets later pager and
            // go-to-page postbacks keep this order.
            this.ViewState["SortSql"] = ViewSql;
            SortText.Value = ViewSql;
        }

        private string GetSortSql()
        {
            // Returns an empty string when no sort was stored, so the bind then adds no ORDER BY.
            object sortSql = this.ViewState["SortSql"];
            return sortSql == null ? string.Empty : sortSql.ToString();
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A CommandName that is not a number throws and is reported with the
                // too-many-pages alert. In that case the grid is not rebound.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(GetSortSql(), this.CreateMidSql());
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
                // Empty input, 0, or a page above PageCount only raise an alert and keep the
                // current index. The grid is still rebound below with the stored sort.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        //页数
                        if (GoPage.Text.Trim() != "")
                        {
                            // Negative input passes the check above: -3 is neither 0 nor above
                            // PageCount. It is stopped here because myint becomes -4 and fails the
                            // range test, so the index is unchanged.
                            int myint = int.Parse(GoPage.Text.Trim()) - 1;
                            if (myint >= 0 && myint < GridView1.PageCount)
                            {
                                GridView1.PageIndex = myint;
                            }
                        }
                    }
                }
                DataBindToGridview(GetSortSql(), this.CreateMidSql());
            }
            catch
            {
                // Non-numeric input throws in Convert.ToInt32. The grid is rebound at its current
                // index, and the user is asked for a valid page number.
                DataBindToGridview(GetSortSql(), this.CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
            
        }
        
        #endregion
    }
}
