/*
 * Lists qp_crm_DataFile entries of one type, given by the type query value and joined to
 * qp_crm_Didianyi through suos = did, with paging, sorting, soft-delete and links to the add and
 * update pages. Page_Load checks the session, wires client handlers, binds the grid ordered by id
 * and sets permission visibility. It then stores the type's display name from List.CRMsType in
 * ViewState for the delete log. Each rebind passes its own ORDER BY clause, and paging, page jumps
 * and deletion always pass id ascending, so a column sort lasts only until the next of these
 * actions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.SystemManage
{
    public partial class DataFile2 : System.Web.UI.Page
    {
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user, a script alerts and sends the parent frame to the main page.
            // Response.End then stops the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                BindAttribute();
                DataBindToGridview("order by id asc");
                Bindquanxian();
                // The display name survives postbacks in ViewState, and DelData_Click reads it for
                // the log text; the type query value must be present.
                this.ViewState["FileName"] = List.CRMsType(Request.QueryString["type"].ToString());//操作列名称并放入ViewState中
            }
        }
        /// <summary>
        /// Uses the same pattern with code "llll8", and only the three command buttons are toggled.
        /// </summary>
        public void Bindquanxian()//判断权限绑定命令控件是否可见
        {
            List.QuanXianVis(AddData, "llll8", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "llll8", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "llll8", Session["perstr"].ToString());
           
        }
        public void BindAttribute()
        {
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// CountsLabel comes from a separate count of non-deleted entries of this type, not from
        /// the rendered rows. The grid query uses an inner join, so an entry whose suos matches no
        /// did is counted but not listed.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {


            string SqlCount = "select count(id) from  qp_crm_DataFile where type='" + List.GetFormatStr(Request.QueryString["type"].ToString()) + "' and ifdel=0";//定义计算数量的SQL语句
            CountsLabel.Text = "" + List.GetCount(SqlCount) + "";//页面显示数量

            string SqlStr, SqlStr2;
            SqlStr = "select * from qp_crm_DataFile inner join qp_crm_Didianyi on suos =did   where type='" + List.GetFormatStr(Request.QueryString["type"].ToString()) + "' and ifdel=0 " + Sqlsort + "";//定义主SQL语句

           

            SqlStr2 = SqlStr;
            this.GridView1.DataSource = List.GetGrid_Pages_not(SqlStr2);
            this.GridView1.DataBind();
            AllPageLabel.Text = System.Convert.ToString(this.GridView1.PageCount);//显示总页数
            CurrentlyPageLabel.Text = System.Convert.ToString(this.GridView1.PageIndex + 1);//显示当前页数
            btnFirst.CommandName = "1";
            // CommandNames are 1-based page numbers. Example: PageIndex 1 of 4 pages gives
            // previous "1", next "3" and last "4".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : this.GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? this.GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.EmptyDataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
        /// <summary>
        /// Starts the IN list at "0", so no checked row gives "0" and checked ids 3 and 9 give
        /// "0,3,9".
        /// </summary>
        private string CheckCbxDel()
        {
            string ReturnValue = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox Check = (CheckBox)Row.FindControl("CheckSelect");
                Label L1 = (Label)Row.FindControl("LabVisible");
                if (Check.Checked)
                {
                    if (ReturnValue == "")
                    {
                        ReturnValue = L1.Text.ToString();
                    }
                    else
                    {
                        ReturnValue = ReturnValue + "," + L1.Text.ToString();
                    }
                }
            }
            return ReturnValue;
        }
        /// <summary>
        /// Starts empty, so the result is "", a single id, or ids joined by commas; it goes
        /// straight into the update page's id value.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string ReturnValue = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox Check = (CheckBox)Row.FindControl("CheckSelect");
                Label L1 = (Label)Row.FindControl("LabVisible");
                if (Check.Checked)
                {
                    if (ReturnValue == "")
                    {
                        ReturnValue = L1.Text.ToString();
                    }
                    else
                    {
                        ReturnValue = ReturnValue + "," + L1.Text.ToString();
                    }
                }
            }
            return ReturnValue;
        }
        /// <summary>
        /// Toggles between ascending and " desc" with one shared flag, but the clause is not saved,
        /// so it lasts only for this bind.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string orderby = "";
            if (this.ViewState["SortDirection"] != null && this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";
            orderby = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(orderby);
        }
        /// <summary>
        /// CommandName minus one becomes PageIndex, and the grid rebinds ordered by id; any
        /// exception only shows an alert.
        /// </summary>
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                this.GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                this.DataBindToGridview("order by id asc");
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }

        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("DataFile_add2.aspx?type=" + Request.QueryString["type"].ToString() + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("DataFile_update2.aspx?id=" + CheckCbxUpdate() + "&type=" + Request.QueryString["type"].ToString() + "");
        }
        /// <summary>
        /// Sets IfDel to '1' for the checked ids, writes a log entry built from the stored display
        /// name, and rebinds ordered by id.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string IDStr;
            IDStr = CheckCbxDel();
            string SqlStr = " update qp_crm_DataFile set IfDel='1' where  ID in (" + IDStr + ")";
            List.ExeSql(SqlStr);
            List.InsertLog("删除" + this.ViewState["FileName"] + "", "数据字典");
            DataBindToGridview("order by id asc");
        }
        /// <summary>
        /// Same page-jump checks as the product list: empty, "0" or a number above PageCount
        /// alerts, a valid n selects page n, and bad text is caught with a rebind and an alert.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            string Yema;
            try
            {
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > this.GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            Yema = (Int32.Parse(GoPage.Text.Trim()) - 1).ToString();
                            if (System.Convert.ToInt32(Yema) >= 0 && System.Convert.ToInt32(Yema) < this.GridView1.PageCount)
                            {
                                this.GridView1.PageIndex = System.Convert.ToInt32(Yema);
                            }
                        }
                    }
                }
                this.DataBindToGridview("order by id asc");
            }
            catch
            {
                this.DataBindToGridview("order by id asc");
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }
    }
}
