/*
 * Lists purchase orders from qp_crm_CaiGou that belong to users monitored by the current user,
 * with filters, sorting, paging and two money totals. The monitored users come from the
 * comma-separated RyUsername of the qp_crm_JianKong row whose ZgUsername is the session user, and
 * every query repeats that test. CreateMidSql turns the filter controls into extra AND clauses.
 * DataBindToGridview runs the total, paid-total, grid and count queries with those clauses. The
 * sort clause is carried between postbacks in the hidden SortText field. Every handler rebinds
 * through DataBindToGridview, and each grid row runs its own query for the amount paid so far.
 */
namespace mivetia.CGGL.Jiankong {
    using System; 
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;  
    using System.Data.SqlClient;
    public class CaiGou : System.Web.UI.Page
    { 
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Zhuti;
        protected TextBox GysName;
        protected DropDownList Fenlei;
        protected DropDownList Zhuangtai;
        protected TextBox Starttime;
        protected TextBox Endtime;
        protected Button SearchData;
        protected Button Button2;
        protected GridView GridView1;
        protected Label AllMoney;
        protected Label ALLHkjine;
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
        protected TextBox GysId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Returns a string of " and ..." clauses, or an empty string when no filter is filled. It
        /// is appended after WHERE conditions that already exist, so each piece must start with "
        /// and ". Example: Zhuti "abc" and Zhuangtai "2" give " and A.Zhuti like '%abc%' and
        /// A.Zhuangtai = '2'".
        /// </summary>
        public string CreateMidSql()
        {
            string CreateMidSql = string.Empty;
            if (Zhuti.Text != "")
            {
                CreateMidSql = CreateMidSql + " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (GysId.Text != "")
            {
                CreateMidSql = CreateMidSql + " and A.GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                // The date filter applies only when both ends are set. The two datediff tests also
                // admit rows on the start or end day whatever their time, which between alone
                // would miss if Riqi carries a time, such as 15:00 on the end date.
                CreateMidSql = CreateMidSql + " and ((A.Riqi between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,A.Riqi,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,A.Riqi,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            

            // An empty selected value means no filter for that list, so its clause is skipped.
            if (Zhuangtai.SelectedValue != "")
            {
                CreateMidSql = CreateMidSql + " and A.Zhuangtai = '" + List.GetFormatStr(Zhuangtai.SelectedValue) + "'";
            }
            if (Fenlei.SelectedValue != "")
            {
                CreateMidSql = CreateMidSql + " and A.Fenlei = '" + List.GetFormatStr(Fenlei.SelectedValue) + "'";
            }
            return CreateMidSql;
        }
        ixvetro.Public.BindDrowDownList list = null;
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
                    // The first bind uses SortText's initial value, so no order is applied unless
                    // the field already holds one.
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    // Fenlei is filled after the first grid bind, so that bind saw an empty Fenlei
                    // list, whose SelectedValue is "", and added no Fenlei clause.
                    string SelectSql = "select * from qp_crm_DataFile where type=34 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, SelectSql, "id", "Name");
                }


            }
        }
        public void BindAttribute()
        {
            // These boxes cannot be typed into, but their values still post back and feed
            // CreateMidSql.
            GysName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // chkyema() runs in the browser before the go-to-page postback; returning false
            // cancels it.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }  
        /// <summary>
        /// Sqlsort is a full " order by ..." clause or empty, and SqlCreate is CreateMidSql's
        /// output. Four queries share the same joins and monitoring filter: total amount, total
        /// paid, grid rows and row count.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // The inner joins drop orders with no matching category or supplier row, and the
            // totals and count use the same joins. Wrapping both sides in commas makes the name
            // match exact: with RyUsername "ab,cd", ",cd," is found in ",ab,cd," but ",c," is not.
            // If the user has no qp_crm_JianKong row, the subquery is NULL, so no order matches.
            // If the user has more than one row, the scalar subquery raises an error.
            string Sql11 = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.Zhuti,A.GysId,A.Riqi,A.Jine,A.Fenlei,A.Zhuangtai," +
                "B.Name as FenleiName,C.ZhuJi as GysName from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " +
                " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where" +
                "   CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  and" +
                "  C.IfDel=0 and A.IfDel=0";
            string strClass = Sql11 + SqlCreate;

            //统计总数量
            string AllShuliangSql = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " +
                " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0" +
                "  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  " + SqlCreate + " ";
            // This sums A.Jine over every filtered order, not just the visible page. A sum over no
            // rows is NULL, which reads as "" and shows 0.00. {0:N} adds group separators and two
            // decimals; for example, 12345.5 becomes "12,345.50" under an en-US culture.
            SqlDataReader AllShuliang = List.GetList(AllShuliangSql);
            if (AllShuliang != null && AllShuliang.Read())
            {
                // Any error while reading or formatting the sum also shows 0.00.
                try
                {
                    if (AllShuliang["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        AllMoney.Text = string.Format("{0:N}", AllShuliang["AllShuliang"]);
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
            if (AllShuliang != null)
            {
                AllShuliang.Close();
            }
            //付款金額统计
            string AllHuiKuanSql = "select sum(D.jine) as AllShuliang from  [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " +
                " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id" +
                "  inner join [qp_crm_FuKuanJL] as [D] on [D].[CgId] = [A].id" +
                "  where C.IfDel=0 and A.IfDel=0" +
                "  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 " + SqlCreate + " ";
            // Joining qp_crm_FuKuanJL adds each payment once and drops orders that have no
            // payments. Unlike the first sum, this read has no try/catch.
            SqlDataReader AllHuiKuan = List.GetList(AllHuiKuanSql);
            if (AllHuiKuan != null && AllHuiKuan.Read())
            {
                if (AllHuiKuan["AllShuliang"].ToString() == "")
                {
                    ALLHkjine.Text = "0.00";
                }
                else
                {
                    ALLHkjine.Text = string.Format("{0:N}", AllHuiKuan["AllShuliang"]);
                }
            }
            else
            {
                ALLHkjine.Text = "0.00";
            }
            if (AllHuiKuan != null)
            {
                AllHuiKuan.Close();
            }

          

            // GetSortClause returns SortText's clause only when it matches a grid column's sort
            // clause; otherwise the query is left unordered.
            string strClass1 = "" + strClass + " " + GetSortClause(Sqlsort) + "";
            // PageCount and PageIndex below are read from the grid after this bind.
            GridView1.DataSource = List.GetGrid_Pages_not(strClass1);
            GridView1.DataBind();

            // The count uses the same joins, monitoring filter and filter clauses as the grid
            // query, so CountsLabel matches the bound rows.
            string Sql111 = "select count(A.id) from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id " +
               " inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0" +
               " and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";
            string strClassCount = Sql111 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(strClassCount) + "";


            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            // Each pager button carries a 1-based target page in CommandName. Example: showing
            // page 3 of 5 (PageIndex 2) gives Prev "2", Next "4" and Last "5". On the first page
            // Prev stays "1", and with only one page Next stays "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = ((GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString());
            btnNext.CommandName = ((GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString());
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        /// <summary>
        /// Passes Sqlsort through only if it equals " order by X" or " order by X desc" for some
        /// column's SortExpression X; null, empty or any other text gives "". With a column sorted
        /// by A.Riqi, " order by A.Riqi desc" passes, but " order by A.Riqi asc" gives "".
        /// </summary>
        private string GetSortClause(string Sqlsort)
        {
            if (string.IsNullOrEmpty(Sqlsort)) return string.Empty;
            foreach (DataControlField field in GridView1.Columns)
            {
                if (string.IsNullOrEmpty(field.SortExpression)) continue;
                string clause = " order by " + field.SortExpression;
                if (Sqlsort == clause || Sqlsort == clause + " desc") return Sqlsort;
            }
            return string.Empty;
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Lid must hold the order id and Label2 receives the paid total; both are found by
                // ID in the row's template, and a missing control makes the next lines throw.
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label Label2 = (Label)e.Row.FindControl("Label2");

                //统计该采购单已经汇款金额
                string SelectSQL = "select sum(Jine) as AllShuliang from [qp_crm_FuKuanJL]  where CgId='" + Lid.Text + "'";
                // This is one extra query per data row. A NULL sum shows "0", and a non-null sum
                // is shown raw, without the N formatting the totals use.
                SqlDataReader dr = List.GetList(SelectSQL);
                if (dr != null && dr.Read())
                {
                    if (dr["AllShuliang"].ToString() == "")
                    {
                        Label2.Text = "0";
                    }
                    else
                    {
                        Label2.Text = dr["AllShuliang"].ToString();
                    }
                }
                else
                {
                    Label2.Text = "0";
                }

                if (dr != null)
                {
                    dr.Close();
                }


            }
        }
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string tmpStr = "";
            // The direction in ViewState toggles on every sort click, whatever the column: the
            // first click sorts descending, the next ascending, and so on. So clicking Riqi and
            // then Jine gives Riqi descending, then Jine ascending.
            if ((ViewState["SortDirection"] == null) || (ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            tmpStr = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(tmpStr, CreateMidSql());

            // The clause is kept in SortText so that later paging, searching and go-to-page binds
            // reuse it.
            SortText.Value = tmpStr;
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page number. A non-numeric value, or any error
                // raised while binding, ends in the alert below.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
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
                // Empty input, "0" and numbers above PageCount are rejected with an alert. A
                // negative number passes the first check but fails the range test, leaving the
                // page unchanged. Non-numeric text throws in Convert.ToInt32 and lands in the
                // catch, which still rebinds. In every path the grid is rebound with the current
                // sort and filters.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32((GoPage.Text.Trim().ToString())) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            int page = int.Parse(GoPage.Text.Trim());
                            page--;
                            if (page >= 0 && page < GridView1.PageCount)
                            {
                                GridView1.PageIndex = page;
                            }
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
            // A search keeps the current sort clause and does not reset the grid's page index.
            DataBindToGridview(SortText.Value, CreateMidSql());

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting reloads the page with a fresh GET, which clears the filters, the sort
            // and the page.
            Response.Redirect("CaiGou.aspx");
        }

    }
}
