/*
 * Lists invoice records for the logged-in user's customers in a paged, sortable GridView, with a
 * total amount and a record count, and lets the user filter, delete, or jump to add, show and
 * update pages. Page_Load checks the session and, on first load only, wires client scripts, binds
 * the grid and applies button permissions. Every search, sort, paging and delete handler rebinds
 * through DataBindToGridview, passing the WHERE fragment from CreateMidSql and the ORDER BY kept
 * in the SortText hidden field. Keeping the ORDER BY in SortText is what lets later postbacks
 * reuse the current sort.
 */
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

namespace mivetia.HTDD.KaiPiao
{
    public class KaiPiao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Neirong;
        protected TextBox HtDdName;
        protected TextBox KhName;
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
        /// Db helper shared by every query, delete and permission call on this page; it lives for
        /// one request.
        /// </summary>
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// 生成search语句
        /// </summary>
        /// <returns></returns>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;

            // Each filter is appended only when its box is non-empty, so with all boxes empty the
            // result is "" and the base WHERE clause stands alone.
            if (HtDd.Text != "")
            {
                SqlCreate = SqlCreate + " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }
            if (KhId.Text != "")
            {
                SqlCreate = SqlCreate + " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            // The date filter applies only when both bounds are set. The datediff(dd,...)=0 terms
            // also match rows falling on the same calendar day as either bound, which covers a
            // Riqi with a time part later than the end bound on that day.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                SqlCreate = SqlCreate + " and ((Riqi between '" + Starttime.Text.Replace("'", "''") + "'and  '" + Endtime.Text.Replace("'", "''") + "') or datediff(dd,Riqi,'" + Starttime.Text.Replace("'", "''") + "')=0 or datediff(dd,Riqi,'" + Endtime.Text.Replace("'", "''") + "')=0)";
            }
            if (Neirong.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Neirong like '%" + List.GetFormatStr(Neirong.Text) + "%'";
            }
            return SqlCreate;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //新建下拉列表类
            list = new ixvetro.Public.BindDrowDownList(List);

            // With no session the script sends the parent window to the login page, and
            // Response.End stops the request, so no binding or handler runs.
            if (Session["username"] == null)                                        //判断是否登录
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // Runs only on the first GET; later postbacks rely on the grid and controls
                // restored from view state.
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();                 //绑定权限
            }
        }

        //绑定权限
        public void Bindquanxian()
        {
            //绑定按钮权限
            List.QuanXianVis(AddData, "cccc6b", Session["perstr"].ToString());
            // Session["perstr"] must be set once the user is logged in, or ToString throws here.
            List.QuanXianVis(UpdateData, "cccc6d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "cccc6c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "cccc6e", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // The name and date boxes are read-only in the browser, so their values must be set by
            // client-side script rather than typed.
            HtDdName.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");

            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

            // Returning the client function's result from onclick lets that function cancel the
            // postback by returning false.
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

        //绑定页面数据
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty value or " order by <single identifier>" with an optional " desc" is
            // accepted; anything else becomes "" and the list is unsorted. For example " order by
            // A.Jine desc" passes, while a sort expression holding a space or comma is dropped.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^(\s*order by [\w\.\[\]]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            string UserName = Convert.ToString(Session["username"]).Replace("'", "''");

            // Limits rows to customers not flagged deleted (IfDel=0) whose Username is the current
            // user. The count and sum queries below repeat the same joins and filter so all three
            // figures agree.
            string SqlPublic = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + UserName + "'";
            string SqlTxt = SqlPublic + SqlCreate;

            string Strsql = "" + SqlTxt + " " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(Strsql);
            GridView1.DataBind();

            string SqlCount = "select count(A.id) from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + UserName + "'";
            string Sqlcounts = SqlCount + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(Sqlcounts) + "";

            string SqlFloatPoint = "select sum(A.Jine) as AllShuliang from [qp_crm_KaiPiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + UserName + "'" + SqlCreate + " ";
            // SUM returns NULL when no rows match; it reads as an empty string and is shown as
            // "0.00".
            SqlDataReader sdr = List.GetList(SqlFloatPoint);
            if (sdr != null && sdr.Read())
            {
                try
                {
                    if (sdr["AllShuliang"].ToString() == "")
                    {
                        AllMoney.Text = "0.00";
                    }
                    else
                    {
                        // The {0:N} format adds group separators and uses the current culture's
                        // default number of decimals.
                        AllMoney.Text = string.Format("{0:N}", sdr["AllShuliang"]);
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
            if (sdr != null)
            {
                sdr.Close();
            }


            // PageCount and PageIndex are read after DataBind, so they reflect the data just
            // bound.
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Command names carry 1-based page numbers. With 5 pages and PageIndex 2, Prev is "2",
            // Next is "4" and Last is "5". On page 1 Prev stays "1", and with a single page Next
            // stays "1".
            btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        #region 绑定列表

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:

                    // Header and data rows both get the hover-colour scripts; footer and pager
                    // rows do not.
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

                    break;
          }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The cast and lookup assume the row template contains labels with these IDs; a
                // missing one makes the .Text access throw.
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label JfId1 = (Label)e.Row.FindControl("jfid");
                Label Label1 = (Label)e.Row.FindControl("Label1");
                if (JfJL.Text == "1")
                {
                    Label1.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openhkxxkp(" + JfId1.Text + ")'><img src=\"/images/r/b.png\" border=0/>回款</a>";
                }
                else
                {
                    Label1.Text = "";
                }
            }
        }

        #endregion

        #region 得到用户所选择的一系列ID
        /// <summary>
        /// 得到用户所选择的一系列ID，并转换成,号连接的字符
        /// </summary>
        /// <returns></returns>
        private string CheckCbxDel()
        {
            // Seeding the list with "0" keeps the IN list in DelData_Click non-empty. With rows 5
            // and 9 checked the result is "0,5,9", and with none checked it is "0", which produces
            // IN (0).
            string DelIdStr = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dr = GridView1.Rows[i];
                CheckBox DelCheckBox = (CheckBox)dr.FindControl("CheckSelect");
                Label LabID = (Label)dr.FindControl("LabVisible");
                if (DelCheckBox.Checked == true)
                {
                    if (DelIdStr == "")
                    {
                        DelIdStr = LabID.Text.ToString();
                    }
                    else
                    {
                        DelIdStr = DelIdStr + "," + LabID.Text.ToString();
                    }
                }
            }
            return DelIdStr;
        }
        private string CheckCbxNameDel()
        {
            // Joins the LabNameVisible text of checked rows with commas; the result is "" when
            // nothing is checked.
            string DelNameStr = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dr = GridView1.Rows[i];
                CheckBox DelCheckBox = (CheckBox)dr.FindControl("CheckSelect");
                Label LabName = (Label)dr.FindControl("LabNameVisible");
                if (DelCheckBox.Checked == true)
                {
                    if (DelNameStr == "")
                    {
                        DelNameStr = LabName.Text.ToString();
                    }
                    else
                    {
                        DelNameStr = DelNameStr + "," + LabName.Text.ToString();
                    }
                }
            }
            return DelNameStr;
        }

        private string CheckCbxUpdate()
        {
            // Returns the checked rows' ids joined by commas, for example "5,9". With none checked
            // it is "", so the target page receives an empty id.
            string DelIdStr = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow dr = GridView1.Rows[i];
                CheckBox DelCheckBox = (CheckBox)dr.FindControl("CheckSelect");
                Label LabID = (Label)dr.FindControl("LabVisible");
                if (DelCheckBox.Checked == true)
                {
                    if (DelIdStr == "")
                    {
                        DelIdStr = LabID.Text.ToString();
                    }
                    else
                    {
                        DelIdStr = DelIdStr + "," + LabID.Text.ToString();
                    }
                }
            }
            return DelIdStr;
        }
        #endregion

        #region 排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string SortStr = "";
            // The direction is one toggle for all columns: null or "" becomes " desc", and " desc"
            // becomes "". The first click on any column therefore sorts descending, and clicking a
            // different column simply continues the alternation.
            if (ViewState["SortDirection"] != null ? ViewState["SortDirection"].ToString().CompareTo("") != 0 : false)
                ViewState["SortDirection"] = "";
            else ViewState["SortDirection"] = " desc";

            SortStr = " order by " + e.SortExpression + ViewState["SortDirection"];

            DataBindToGridview(SortStr, CreateMidSql());
            // Saving the clause keeps the sort in place for later paging, search and delete
            // postbacks.
            SortText.Value = SortStr;
        }
        #endregion
        #region 分页
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // Converts the 1-based command name to the grid's 0-based PageIndex; if conversion
                // or rebinding throws, an alert is shown.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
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
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                if (GoPage.Text.Trim() != "")
                {
                    int pageIndex = int.Parse(GoPage.Text.Trim()) - 1;
                    if ((pageIndex >= 0) && (pageIndex < (GridView1.PageCount)))
                    {
                        GridView1.PageIndex = pageIndex;
                    }
                }
                // Rebinding runs in every non-throwing case, including after the empty or
                // out-of-range alerts.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }
        #endregion
        #region 查找记录
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        #endregion

        #region 删除记录
        protected void DelData_Click(object sender, EventArgs e)
        {
            string SelectId = CheckCbxDel();
            // The id list comes from CheckCbxDel, so it always starts with 0.
            string SqlTxt = "  Delete from qp_crm_KaiPiao  where ID in (" + SelectId + ")";
            List.ExeSql(SqlTxt);
            // The log entry is written after the delete, and then the grid is rebound with the
            // current sort and filters.
            List.InsertLog("删除开票记录", "开票记录");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        #endregion

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("KaiPiao_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // Passes the comma-joined checked ids, which can be empty or hold several values.
            Response.Redirect("KaiPiao_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("KaiPiao_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // A fresh GET of the page runs the first-load path again, so the filters are empty and
            // the grid is unsorted.
            Response.Redirect("KaiPiao.aspx");
        }

    }
}
