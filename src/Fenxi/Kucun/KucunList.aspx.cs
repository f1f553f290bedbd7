/*
 * Lists qp_crm_KuFangLS rows joined to their qp_crm_ChangPin, qp_crm_KuFang and
 * qp_crm_KuFangLSType rows, filtered by one of five conditions that CreateMidSql picks from the
 * query-string Key. Every bind runs three queries with that same filter: the in and out quantity
 * sums for the two total labels, the grid rows with an optional validated order clause, and a row
 * count. The order clause is kept in the SortText hidden field and passed back on paging, and each
 * paging or sorting handler rebuilds the filter from the query string before rebinding. The first
 * load binds directly; later postbacks rebind only through the handlers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
namespace mivetia.Fenxi.Kucun
{
    public class KucunList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected GridView GridView1;
        protected Label AllMoney;
        protected Label CKAllMoney;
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
        /// This hidden field carries the current order clause across postbacks; CheckSort decides
        /// whether that clause is used.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        #region  公用 生成中间SQL
        /// <summary>
        /// 生成中间SQL
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            string midSql = string.Empty;
            string s, str;
            // Key must be present in the query string. Values 1 to 5 each add one filter and set
            // ViewState["Title"]; any other value adds no filter and leaves the title unset.
            if (Request.QueryString["Key"].ToString() == "1")
            {
                // Key 1 filters by a single type. Query values pass through GetFormatStr before
                // entering the SQL literals, and the type name shown in the title comes from
                // TypeCode on qp_crm_KuFangLSType.
                midSql = midSql + " and A.LeiXing = '" + List.GetFormatStr(Request.QueryString["LeiXing"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>库存流水产品数量分布，</font><font color=blue>类型：" + List.TypeCode("qp_crm_KuFangLSType", Request.QueryString["LeiXing"].ToString()) + "，</font>";
            }
            if (Request.QueryString["Key"].ToString() == "2")
            {
                // Key 2 selects one type within one year and month of Riqi.
                midSql = midSql + " and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "' and Year(Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>库存流水帐类型/月度统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_KuFangLSType", Request.QueryString["Leixing"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

            }
            if (Request.QueryString["Key"].ToString() == "3")
            {
                // Key 3 selects one type over a span of months. The start is the first day of
                // SYear-SMonth, normalized to yyyy-MM-dd by DateTime.Parse.
                s = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                s = "" + DateTime.Parse(s).ToString("yyyy-MM-dd") + "";
                string s1 = "";
                DateTime s2 = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                // Going one month forward and then one day back lands on the last day of the end
                // month: EMonth 2 gives day 28 or 29.
                s2 = s2.AddMonths(1);
                str = "" + s1 + s2.AddDays(-1) + "";
                // The end value is that day at midnight, so between alone would miss later times
                // on that day. The datediff day checks add any row that falls on the first or last
                // day, whatever its time.
                midSql = midSql + " and A.Leixing = '" + List.GetFormatStr(Request.QueryString["Leixing"].ToString()) + "' and ((Riqi between '" + s + "'and  '" + str + "') or datediff(dd,Riqi,'" + s + "')=0 or datediff(dd,Riqi,'" + str + "')=0) ";
                ViewState["Title"] = "<font color=red>库存流水帐类型/月度统计，</font><font color=blue>类型：" + List.TypeCode("qp_crm_KuFangLSType", Request.QueryString["Leixing"].ToString()) + "，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";


            }

            if (Request.QueryString["Key"].ToString() == "4")
            {
                // Key 4 covers all types within one year and month.
                midSql = midSql + " and Year(Riqi)='" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "' and  Month(Riqi)='" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "'";
                ViewState["Title"] = "<font color=red>库存流水帐类型/月度统计，</font><font color=blue>全部类型，" + List.GetFormatStr(Request.QueryString["Year"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["Month"].ToString()) + "月，</font>";

            }
            if (Request.QueryString["Key"].ToString() == "5")
            {
                s = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                s = "" + DateTime.Parse(s).ToString("yyyy-MM-dd") + "";
                string s1 = "";
                DateTime s2 = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                s2 = s2.AddMonths(1);
                str = "" + s1 + s2.AddDays(-1) + "";
                // Key 5 covers all types over the same month span and day-inclusive range as Key
                // 3.
                midSql = midSql + " and ((Riqi between '" + s + "'and  '" + str + "') or datediff(dd,Riqi,'" + s + "')=0 or datediff(dd,Riqi,'" + str + "')=0) ";
                ViewState["Title"] = "<font color=red>库存流水帐类型/月度统计，</font><font color=blue>全部类型，" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "月&nbsp;至&nbsp;" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "年" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "月，</font>";
            }

            return midSql;
        }
        #endregion
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //绑定一些下拉列表
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)//判断是否登陆
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    BindAttribute();
                    // Binds with whatever order SortText holds, filtered through CheckSort, and
                    // with the filter for the current Key.
                    DataBindToGridview(SortText.Value, CreateMidSql());//数据绑定        

                }

            }
        }
        #region 绑定属性
        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            //按钮 属性增加
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";

        }
        #endregion
        #region 绑定数据
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {

            //设置分页数据源 gridview 数据绑定
            string sqlStr = "select A.*,B.Mingcheng as CpName,C.Name as CkName,D.Name as LeixingName from [qp_crm_KuFangLS] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
               " inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id " +

             " inner join [qp_crm_KuFangLSType] as [D] on [A].[Leixing] = [D].id " +

              " where 1=1";

            // SqlCreate starts with " and", which is why every base query here ends with where
            // 1=1.
            string newsql = sqlStr + SqlCreate;
            //求和
            string countssql = "select sum(A.RkShuliang) as AllShuliang,sum(A.CkShuliang) as AllShuliangs from [qp_crm_KuFangLS] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id " +
               "inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id " +
              
             " inner join [qp_crm_KuFangLSType] as [D] on [A].[Leixing] = [D].id where 1=1 " + SqlCreate + " ";
            // Sums RkShuliang and CkShuliang under the same filter. A null reader, no row, or a
            // NULL sum shows as 0.
            SqlDataReader alldr = List.GetList(countssql);
            if (alldr != null)
            {
                if (alldr.Read())
                {
                    if (alldr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0";
                    }
                    else
                    {
                        AllMoney.Text = alldr["AllShuliang"].ToString();
                    }
                    if (alldr["AllShuliangs"].ToString() == "")
                    {
                        CKAllMoney.Text = "0";
                    }
                    else
                    {
                        CKAllMoney.Text = alldr["AllShuliangs"].ToString();
                    }
                }
                else
                {
                    AllMoney.Text = "0";
                    CKAllMoney.Text = "0";
                }

            }
            else
            {
                AllMoney.Text = "0";
                CKAllMoney.Text = "0";
            }
            //关了Reader
            if (alldr != null)
            {
                alldr.Close();
            }
            // ViewState["heji"] holds the sum of both totals: for example, 120 in and 45 out give
            // 165.
            ViewState["heji"] = Decimal.Parse(AllMoney.Text) + Decimal.Parse(CKAllMoney.Text);

            // The requested order is appended only if CheckSort accepts it; otherwise no order
            // clause is added.
            string strSql = "" + newsql + " " + CheckSort(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql);
            GridView1.DataBind();
            //计算总数
            string countsql = "select count(A.id) from [qp_crm_KuFangLS] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id  inner join [qp_crm_KuFangLSType] as [D] on [A].[Leixing] = [D].id  where 1=1";

            string dateSql1 = countsql + SqlCreate;
            // This count uses the same joins and filter as the grid query.
            CountsLabel.Text = "" + List.GetCount(dateSql1) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);

            // Each CommandName holds a 1-based target page, and PagerButtonClick subtracts 1. At
            // PageIndex 3 (page 4), Prev gets "3" and Next gets "5". On page 1 Prev stays "1", and
            // with a single page Next stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();

        }
        #endregion
        /// <summary>
        /// 排序语句只接受表格列的排序表达式
        /// </summary>
        private string CheckSort(string sort)
        {
            // Only an exact match of " order by <column SortExpression>", with or without " desc",
            // passes, so the hidden field can only select a grid column's ordering. Anything else,
            // including null or empty, gives no order clause.
            if (string.IsNullOrEmpty(sort))
            {
                return "";
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                if (string.IsNullOrEmpty(field.SortExpression))
                {
                    // Columns without a sort expression cannot be sorted and are skipped.
                    continue;
                }
                string order = " order by " + field.SortExpression;
                if (sort == order || sort == order + " desc")
                {
                    return sort;
                }
            }
            return "";
        }
        #region
        /// <summary>
        /// 绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows get the hover color scripts; footer and pager rows do not.
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        #endregion
        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string strSort = "";
            // SortDirection flips on every sort click, whatever the column: the first click sorts
            // descending and the next ascending.
            if ((this.ViewState["SortDirection"] == null) || (this.ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            //组合排序SQL语句
            strSort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            // Binding uses the new clause directly; it is saved to SortText afterwards so that
            // later paging keeps this order.
            DataBindToGridview(strSort, CreateMidSql());//排序时调用
            SortText.Value = strSort;
        }
        #endregion
        #region
        /// <summary>
        /// 上一页下一页末页首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Converts the clicked button's CommandName to a zero-based index. A failure in
                // the conversion or the binding shows the too-many-pages alert.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion
        #region
        /// <summary>
        /// 转到某一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                int iPage;
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    // "0" is rejected before any conversion. A negative number passes this check
                    // but fails the range check below, so the page stays as it is: -1 gives iPage
                    // -2.
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        //如果不为空
                        if (GoPage.Text.Trim() != "")
                        {
                            //将文本框中输入的页码-1
                            iPage = int.Parse(GoPage.Text.Trim()) - 1;
                            //判断输入页码的值是否大于等于0小于总页数
                            if (iPage >= 0 && iPage < GridView1.PageCount)
                            {
                                //将要显示的页码付给gridview0．pageindex
                                GridView1.PageIndex = iPage;
                            }
                        }

                    }
                }
                // Rebinds after every outcome of the checks, keeping the current sort and filter,
                // whether or not PageIndex changed.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // Non-numeric text makes the conversion throw; the catch rebinds before alerting,
                // so the grid is still shown.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");

            }
        }

        #endregion 转到某一页
    }
}
