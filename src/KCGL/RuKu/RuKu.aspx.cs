/*
 * Lists stock-in records joined with their warehouse, purchase order and supplier. Only warehouses
 * whose KcUsername list contains the session user are shown, with search filters, sorting, paging
 * and a cancel action. The Zhuangtai query value sets the first status filter and which of four
 * tab styles is on. Every rebind goes through DataBindToGridview with the sort clause kept in
 * ViewState["SortText"] and the filter clauses from CreateMidSql. This way filters and order
 * survive paging, sorting and searching. Cancelling an executed record marks it status 3 and
 * subtracts each of its detail quantities from warehouse stock.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace mivetia.KCGL.RuKu
{
    public class RuKu : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Biaoti;
        protected DropDownList CkId;
        protected DropDownList Zhuangtai;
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

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        #region 高级搜索
        /// <summary>
        /// Returns a run of " and ..." clauses that DataBindToGridview adds after its fixed WHERE,
        /// or an empty string when no filter is set. For example, a title and warehouse give " and
        /// A.Biaoti like '%…%' and A.CkId = '…'".
        /// </summary>
        public string CreateMidSql()
        {
            string tmpstr = string.Empty;

            if (Biaoti.Text != "")
            {
                tmpstr = tmpstr + " and A.Biaoti like '%" + List.GetFormatStr(Biaoti.Text) + "%'";
            }
            if (CkId.SelectedValue != "")
            {
                tmpstr = tmpstr + " and A.CkId = '" + CkId.SelectedValue.Replace("'", "''") + "'";
            }
            if (Zhuangtai.SelectedValue != "")
            {
                tmpstr = tmpstr + " and A.Zhuangtai = '" + Zhuangtai.SelectedValue.Replace("'", "''") + "'";
            }
            // Filters by date only when both ends are filled; one end alone is ignored. The
            // datediff day checks keep rows that fall later on the start or end day, which a plain
            // BETWEEN against a midnight value would drop.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                string start = Starttime.Text.Replace("'", "''");
                string end = Endtime.Text.Replace("'", "''");
                tmpstr = tmpstr + " and ((Riqi between '" + start + "'and  '" + end + "') or datediff(dd,Riqi,'" + start + "')=0 or datediff(dd,Riqi,'" + end + "')=0)";
            }

            return tmpstr;
        }
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            string strSql;

            list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // The query string must carry Zhuangtai, even as an empty value; if the key is
                // absent, ToString throws here.
                Zhuangtai.SelectedValue = Request.QueryString["Zhuangtai"].ToString();
                if (Request.QueryString["Zhuangtai"].ToString() == "")
                {
                    ViewState["linkcss1"] = "btn4on";
                    ViewState["linkcss2"] = "btn4off";
                    ViewState["linkcss3"] = "btn4off";
                    ViewState["linkcss4"] = "btn4off";
                }
                if (Request.QueryString["Zhuangtai"].ToString() == "1")
                {
                    ViewState["linkcss1"] = "btn4off";
                    ViewState["linkcss2"] = "btn4on";
                    ViewState["linkcss3"] = "btn4off";
                    ViewState["linkcss4"] = "btn4off";
                }
                if (Request.QueryString["Zhuangtai"].ToString() == "2")
                {
                    ViewState["linkcss1"] = "btn4off";
                    ViewState["linkcss2"] = "btn4off";
                    ViewState["linkcss3"] = "btn4on";
                    ViewState["linkcss4"] = "btn4off";
                }
                if (Request.QueryString["Zhuangtai"].ToString() == "3")
                {
                    ViewState["linkcss1"] = "btn4off";
                    ViewState["linkcss2"] = "btn4off";
                    ViewState["linkcss3"] = "btn4off";
                    ViewState["linkcss4"] = "btn4on";
                }

                // Wrapping the user name in commas matches whole entries only. For example,
                // ",u1,u2," contains ",u2," but ",u22," does not.
                strSql = "select * from qp_crm_KuFang where (CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                list.Bind_DropDownList_kong(CkId, strSql, "id", "Name");

                BindAttribute();
                // Seeds the stored sort from the hidden field so GetSortSql has a value for the
                // first bind.
                ViewState["SortText"] = SortText.Value;
                DataBindToGridview(GetSortSql(), CreateMidSql());
                // Runs only on first load, after the grid is bound, and needs Session["perstr"] to
                // be set or ToString throws.
                Bindquanxian();
            }
        }
        #endregion

        #region 加载权限bingquanxian
        public void Bindquanxian()
        {
            //编辑Button权限
            List.QuanXianVis(GridView1, "ffff2", Session["perstr"].ToString());
        }
        #endregion

        #region Bind页面属性
        public void BindAttribute()
        {
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion

        #region 绑定gridview控件
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            string strSql;
            // The count query below repeats this join and WHERE, so any change here must also go
            // there or the count and the grid disagree. The inner joins drop receipts that have no
            // matching warehouse, purchase or supplier, and C.IfDel=0 drops flagged suppliers.
            strSql = "select A.*,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName,B.Name as CkName from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id  where 1=1 and  C.IfDel=0  and (CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',B.KcUsername) > 0)";
            strSql += SqlCreate;
            GridView1.DataSource = List.GetGrid_Pages_not("" + strSql + " " + Sqlsort + "");
            GridView1.DataBind();
            string s;
            s = "select count(A.id) from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id  where 1=1 and  C.IfDel=0  and (CHARINDEX('," + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',B.KcUsername) > 0)";
            s += SqlCreate;

            // The total comes from the separate count query, while the page count comes from the
            // grid's own paging.
            CountsLabel.Text = "" + List.GetCount(s) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number that PagerButtonClick turns back into an
            // index. For example, on page 3 (PageIndex 2), Prev gets "2" and Next gets "4"; on
            // page 1, Prev stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        #endregion

        #region 控件gridview
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Each data row must contain the CheXiao, Lzt, Lid and Label1 template controls,
                // or the casts and property access fail.
                LinkButton btn = (LinkButton)e.Row.FindControl("CheXiao");
                btn.Attributes.Add("onclick", "javascript:return confirm('确认撤消此入库单吗')");

                Label Lzt = (Label)e.Row.FindControl("Lzt");
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label editId = (Label)e.Row.FindControl("Label1");
                Label zhankaibefore = (Label)e.Row.FindControl("Label2");

                // Status 1 gets an execute link that carries the row id and the current Zhuangtai.
                // Status 2 shows only the cancel button, and any other status shows neither.
                if (Lzt.Text == "1")
                {
                    editId.Text = "<a href='RuKu_zhixing.aspx?id=" + Lid.Text + "&Zhuangtai=" + Request.QueryString["Zhuangtai"].ToString() + "'>执行</a>";
                    btn.Visible = false;
                }
                else if (Lzt.Text == "2")
                {
                    editId.Text = "";
                    btn.Visible = true;
                }
                else
                {
                    editId.Text = "";
                    btn.Visible = false;
                }
            }
        }
        #endregion

        #region 行事件
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            #region 撤销
            if (e.CommandName == "CheXiao")
            {
                // Parsing to int means only a number is placed into the SQL that follows.
                int pid = Convert.ToInt32(e.CommandArgument);
                string sql = "select CkId from qp_crm_RuKu where id='" + pid + "' and Zhuangtai='2'";
                SqlDataReader sdr = List.GetList(sql);
                // Only a record in status '2' matches, so cancelling a status-1 or already
                // cancelled record changes neither the status nor the stock.
                if (sdr != null && sdr.Read())
                {
                    // Sets the status before the stock changes. Each detail line then subtracts
                    // its quantity from the row with the same warehouse and product. For example,
                    // lines (P1, 5) and (P2, 3) lower P1's stock by 5 and P2's by 3.
                    string upsql = "Update qp_crm_RuKu  Set Zhuangtai='3'  where id='" + pid + "'";
                    List.ExeSql(upsql);

                    string sqlmx = "select CpId,ShuLiang from qp_crm_RuKuMx where Keyid='" + pid + "'";
                    SqlDataReader sdrmx = List.GetList(sqlmx);
                    while (sdrmx.Read())
                    {
                        string upsql2 = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + sdrmx["ShuLiang"].ToString() + "  where CkId='" + sdr["CkId"].ToString() + "' and CpId='" + sdrmx["CpId"].ToString() + "'";
                        List.ExeSql(upsql2);
                    }
                    sdrmx.Close();
                }
                if (sdr != null)
                {
                    sdr.Close();
                }

                // Called whether or not a status-2 record was found.
                List.Updatelsz("2", "/KCGL/RuKu/RuKu_lsz.aspx", pid.ToString());
                DataBindToGridview(GetSortSql(), CreateMidSql());
            }
            #endregion
        }
        #endregion

        #region 分页
        private string GetSortSql()
        {
            // Null means no sort was chosen, which produces no ORDER BY clause.
            object sort = ViewState["SortText"];
            return sort == null ? "" : sort.ToString();
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string search = ""; //定义搜索字符串
            // The direction flips on every sort click whatever the column: the first click sorts
            // descending, the next ascending, and so on.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else this.ViewState["SortDirection"] = "";
            search = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            //重新绑定gridviwe
            DataBindToGridview(search, CreateMidSql());
            // Stored after binding so later paging, searching and jumping reuse this order.
            ViewState["SortText"] = search;
            SortText.Value = search;
        }
        //分页
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A non-numeric CommandName or a resulting negative index throws and lands in the
                // alert.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
                DataBindToGridview(GetSortSql(), CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion

        #region 跳转按钮
        //跳转按钮
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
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
                        int newPageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                        if (newPageIndex >= 0 && newPageIndex < GridView1.PageCount)
                        {
                            GridView1.PageIndex = newPageIndex;
                        }
                    }
                }
                // Rebinds after the alerts too, so the grid is redrawn on the current page.
                DataBindToGridview(GetSortSql(), CreateMidSql());
            }
            catch
            {
                DataBindToGridview(GetSortSql(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion

        #region 查询搜索
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(GetSortSql(), CreateMidSql());
        }
        #endregion

        #region 刷新
        protected void Button2_Click(object sender, EventArgs e)
        {
            // A redirect keeps only Zhuangtai, so search fields, sort and page return to their
            // initial state.
            Response.Redirect("RuKu.aspx?Zhuangtai=" + Request.QueryString["Zhuangtai"].ToString() + "");
        }
        #endregion
    }

}
