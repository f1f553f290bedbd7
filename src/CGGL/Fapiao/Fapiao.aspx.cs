/*
 * Lists the invoices in qp_crm_Fapiao whose purchase (qp_crm_CaiGou) belongs to the signed-in user
 * and whose supplier has IfDel = 0. CreateMidSql turns the filter text boxes into extra AND
 * clauses. DataBindToGridview uses the same joins and filters for the grid rows, the record count
 * and the money total, then sets up the pager links. A sort clause lives in ViewState["SortExp"]
 * and the hidden SortText field, and both must match for it to be used. The page binds only on
 * first load, so each postback handler rebinds for itself after reading the checked rows from the
 * grid state carried over from the last render.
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
using System.Collections.Generic;

namespace mivetia.CGGL.Fapiao
{
    public class Fapiao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Neirong;
        protected TextBox CgName;
        protected TextBox GysName;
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
        protected TextBox GysId;
        protected TextBox CpId;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        #region 生成查询数据库语句
        /// <summary>
        /// Builds a string of " and ..." clauses from the filter boxes; each value goes through
        /// GetFormatStr. Empty boxes add nothing, so with no filters the result is an empty string
        /// and the base WHERE stands alone.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlBindGrid = string.Empty;
            if (CgId.Text != "")
            {
                SqlBindGrid = SqlBindGrid + " and A.CgId = '" + List.GetFormatStr(CgId.Text) + "'";
            }
            if (GysId.Text != "")
            {
                SqlBindGrid = SqlBindGrid + " and [D].GysId = '" + List.GetFormatStr(GysId.Text) + "'";
            }
            // The date filter is used only when both ends are filled in. Besides BETWEEN, a row
            // also matches when Riqi falls on the same day as either end. For example, a Riqi at
            // 15:00 on the end day is past that day's midnight bound, but datediff in days gives
            // 0, so it still counts.
            if (Starttime.Text != "" & Endtime.Text != "")
            {
                SqlBindGrid = SqlBindGrid + " and ((Riqi between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') "
                    + "or datediff(dd,Riqi,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,Riqi,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            if (Neirong.Text != "")
            {
                // This is a substring match: the text may appear anywhere in Neirong.
                SqlBindGrid = SqlBindGrid + " and A.Neirong like '%" + List.GetFormatStr(Neirong.Text) + "%'";
            }

            return SqlBindGrid;
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

            // The drop-down helper is built on every request from the same Db instance.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // Postbacks do not rebind here. Each event handler binds after it has read the
            // checkboxes restored from view state, so binding here first would rebuild the rows
            // before the handler sees them.
            if (Page.IsPostBack == false)
            {
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }
        #region 控制权限
        /// <summary>
        /// Each action button is passed to QuanXianVis with its own code and the session permission
        /// string.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "eeee6b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "eeee6d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "eeee6c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "eeee6e", Session["perstr"].ToString());
        }
        #endregion
        #region 绑定属性
        public void BindAttribute()
        {
            // The readonly attribute stops typing in these boxes in the browser.
            CgName.Attributes.Add("readonly", "readonly");
            GysName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            // Each onclick returns the client function's result, so a false return cancels that
            // button's postback.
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
        #endregion
        #region 绑定数据到GRIDVIEW
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Any sort text that does not equal the clause stored by GridView1_Sorting is dropped.
            // This way only a clause built from a checked column name is appended to the query.
            if (Sqlsort != Convert.ToString(this.ViewState["SortExp"]))
            {
                Sqlsort = "";
            }
            #region SQL语句 创建生成sql语句
            //创建生成sql语句

            string Str = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName,C.ZhuJi as GysName,C.id as GysId,D.Zhuti as CgName from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            // The filter clauses are appended right after the base WHERE, and the sort clause
            // after them.
            string strWhere = Str + SqlCreate;
            string SQLL = "" + strWhere + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(SQLL);
            GridView1.DataBind();
            //记录数
            string Str1 = "select count(A.id) from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            // The count uses the same joins and filters as the grid, so CountsLabel matches the
            // listed rows.
            string SQL2 = Str1 + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(SQL2) + "";

            //金额
            string SQL3 = ""
                + "select sum(A.Jine) as AllShuliang from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' "
                + SqlCreate + " ";
            // Sums Jine over the same filtered set for the total money label.
            IDataReader rdr = List.GetList(SQL3);
            if (rdr != null && rdr.Read())
            {
                try
                {
                    // SUM returns NULL when no rows match, and it reads back as an empty string
                    // here, so the total shows 0.00.
                    if (rdr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // The N format gives group separators and two decimals in the current
                        // culture.
                        AllMoney.Text = String.Format("{0:N}", rdr["AllShuliang"]);
                    }

                }
                catch
                {

                    // Any failure while reading or formatting the sum also falls back to 0.00.
                    AllMoney.Text = "0.00";
                }
            }
            else
            {
                AllMoney.Text = "0.00";
            }
            if (rdr != null)
            {
                rdr.Close();
            }
            #endregion
            #region 首页尾页 上一页 下一页
            // Each pager link's CommandName holds the 1-based page number it goes to, and
            // PagerButtonClick reads it.
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // On the first page "Previous" stays at page 1; otherwise PageIndex (0-based) is
            // already the 1-based number of the page before. For example, PageIndex 3 means page 4
            // is shown, and Previous gets "3".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page "Next" points to page 1. Otherwise it is PageIndex + 2: PageIndex
            // 0 of 5 pages gives "2", and on the last page, PageIndex 4, it gives "6".
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
            #endregion
        }
        #endregion
        #region GRIDVIEW 光棒
        /// <summary>
        /// 绑定GRIDVIEW
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType type = e.Row.RowType;
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label jfid = (Label)e.Row.FindControl("jfid");
                Label Label = (Label)e.Row.FindControl("Label1");
                // A JfJL value of exactly "1" puts a payment link into Label1 that calls
                // openhkxxfp with the row's jfid. Any other value clears the label.
                if (JfJL.Text == "1")
                {
                    Label.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openhkxxfp(" + jfid.Text + ")'><img src=\"/images/r/b.png\" border=0/>付款</a>";
                }
                else
                {
                    Label.Text = "";
                }


            }
        }
        #endregion
        #region 查询操作选择框
        /// <summary>
        /// Collects the LabVisible ids of the checked rows into a comma list that starts with "0".
        /// Checking rows 12 and 15 gives "0,12,15", and checking none gives "0". The IN list built
        /// from it is therefore never empty.
        /// </summary>
        private string CheckCbxDel()
        {
            string strID = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label Lid = (Label)row.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (strID == "")
                        strID = Lid.Text.ToString();
                    else
                        strID = strID + "," + Lid.Text.ToString();
                }
            }
            return strID;
        }
        #endregion
        #region 删除选择框
        /// <summary>
        /// Same walk as CheckCbxDel but over LabNameVisible, and it starts empty, so nothing
        /// checked gives an empty string.
        /// </summary>
        private string CheckCbxNameDel()
        {
            String strID = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label Lid = (Label)row.FindControl("LabNameVisible");
                if (cbx.Checked == true)
                {
                    if (strID == "")
                        strID = Lid.Text.ToString();
                    else
                        strID = strID + "," + Lid.Text.ToString();
                }
            }
            return strID;
        }
        /// <summary>
        /// Comma list of the LabVisible ids of the checked rows, with no leading "0". Nothing
        /// checked gives an empty string, and two checked rows give "12,15".
        /// </summary>
        private string CheckCbxUpdate()
        {
            String strID = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbx = (CheckBox)row.FindControl("CheckSelect");
                Label Lid = (Label)row.FindControl("LabVisible");
                if (cbx.Checked == true)
                {
                    if (strID == "")
                        strID = Lid.Text.ToString();
                    else
                        strID = strID + "," + Lid.Text.ToString();
                }
            }
            return strID;
        }
        #endregion
        #region 实现GRIDVIEW的排序
        /// <summary>
        /// GRIDVIEW控件排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Only an expression equal to a column's own SortExpression is accepted, so the text
            // placed in ORDER BY comes from the grid's columns.
            if (!IsColumnSortExpression(e.SortExpression))
            {
                return;
            }

            string sortexp = "";
            // One direction value is shared by all columns and flips on each sort click: the first
            // click sorts descending, the next ascending, and so on. Switching to another column
            // continues the flip instead of starting over.
            if ((this.ViewState["SortDirection"] == null) || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";

            sortexp = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            // Both stores are needed. DataBindToGridview compares SortText against SortExp and
            // drops the sort if they differ.
            this.ViewState["SortExp"] = sortexp;

            DataBindToGridview(sortexp, CreateMidSql());

            //把生成的排序字段保存在SortText.Value中

            SortText.Value = sortexp;

        }

        /// <summary>
        /// Returns false for null or empty, and otherwise true only when some column has exactly
        /// this SortExpression.
        /// </summary>
        private bool IsColumnSortExpression(string expr)
        {
            if (string.IsNullOrEmpty(expr))
            {
                return false;
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                if (field.SortExpression == expr)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region GRIDVIEW实现首页尾页 上一页 下一页
        /// <summary>
        /// 实现首页尾页 上一页 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The link's 1-based page number is turned into the grid's 0-based PageIndex, for
                // example "3" becomes 2.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // A CommandName that is not a number, or a page the grid rejects, ends up in this
                // alert.
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        #endregion
        #region 转页
        /// <summary>
        /// 转页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // An empty box gets one alert. "0" or a number above PageCount gets another. Text
                // that is not a number throws in Convert.ToInt32 and goes to the catch.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");

                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");

                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        // The range check keeps the current page for a negative entry such as
                        // "-3", which passes the earlier test but gives index -4.
                        int new_index = int.Parse(GoPage.Text.Trim()) - 1;
                        if (new_index >= 0 && new_index < GridView1.PageCount)
                        {
                            GridView1.PageIndex = new_index;
                        }
                    }

                }
                // The grid is rebound in every branch, because Page_Load does not bind on
                // postbacks.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The catch rebinds too, so the grid still shows after a bad page entry.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
        #region 筛选
        /// <summary>
        /// 筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Searching keeps the stored sort and rebinds with the current filter boxes.
            DataBindToGridview(SortText.Value, CreateMidSql());

        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DelData_Click(object sender, EventArgs e)
        {

            //调用GridView的删除方法
            string Selectid = "";
            // The ids come from the checked rows as they were last rendered. With nothing checked
            // the statement becomes "in (0)".
            Selectid = CheckCbxDel();
            String sql = " "
                + "  Delete from qp_crm_Fapiao  where ID in (" + Selectid + ")";
            List.ExeSql(sql);


            //记入业务记录
            List.InsertLog("删除付款发票", "付款发票");
            DataBindToGridview(SortText.Value, CreateMidSql());

        }
        #endregion


        protected void AddData_Click(object sender, EventArgs e)
        {
            // Adding is done on a separate page.
            Response.Redirect("Fapiao_add.aspx");

        }
        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The id parameter is the comma list of checked ids; it is empty if nothing is checked
            // and holds several ids if more than one is.
            Response.Redirect("Fapiao_show.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("Fapiao_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to this same page starts a fresh first load, so the filters, sort and
            // page index go back to their defaults.
            Response.Redirect("Fapiao.aspx");
        }
    }

}
