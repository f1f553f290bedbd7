/*
 * Shows the user list: on a first request with a live session it wires browser handlers, binds the
 * grid and hides buttons the session's permission string does not cover. The sort clause lives in
 * the hidden SortText field and the page in GridView1.PageIndex. Search, paging, go-to-page and
 * delete therefore all rebind through DataBindToGridview(SortText.Value), which keeps the order.
 * Row actions read checked rows through CheckCbx and either delete them here or redirect to
 * another page with the ids.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    /// <summary>
    /// 用户列表：按用户名或姓名查询，新增、查看、修改、授权、删除用户
    /// </summary>
    public partial class username : System.Web.UI.Page
    {
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a username in session the page writes an alert that sends the parent frame
            // to the login page, and Response.End stops the request, so no binding or handler
            // runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value);
                    Bindquanxian();
                }
            }
        }

        //权限控制
        public void Bindquanxian()
        {
            // A control is visible only when its code occurs in the permission string, a substring
            // test in Db.QuanXianVis. ShouquanData reuses the delete code, and ShowData shares the
            // list code with the grid.
            List.QuanXianVis(AddData, "llll3b", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "llll3c", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "llll3c", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "llll3d", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "llll3e", Session["perstr"].ToString());
            List.QuanXianVis(ShouquanData, "llll3e", Session["perstr"].ToString());
        }

        //绑定属性
        public void BindAttribute()
        {
            // Enter in the search box clicks SearchData in the browser and returns false, so the
            // form is not submitted another way.
            Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            ShouquanData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        //数据绑定，查询条件以参数传入
        public void DataBindToGridview(string Sqlsort)
        {
            // The clause comes back from a hidden field, so only the shape built by
            // GridView1_Sorting is kept: empty, or " order by " plus a name made of word
            // characters and dots, with an optional " desc". " order by A.Realname desc" passes,
            // while " order by A.id,A.Realname" fails and the list is shown unsorted.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^( order by [\w\.]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            string where = " where 1=1";
            // The filter is added only for a non-empty box, but @name is always passed. It matches
            // a substring of either name: "li" becomes "%li%".
            if (Name.Text != "")
            {
                where += " and (A.Username like @name or A.Realname like @name)";
            }
            string sql = "select A.id,A.Username,A.Realname,B.Name as UnitName,C.name as ResponName,D.Name as PostName,"
                + "case when A.Iflogin=1 then '允许登陆' else '不允许登陆' end as IfloginName"
                + " from qp_crm_username as A left join qp_crm_UnitName as B on A.UnitId=B.id"
                + " left join qp_crm_Respon as C on A.ResponId=C.id left join qp_crm_PostName as D on A.PostId=D.id"
                + where + " " + Sqlsort;
            // All matching rows are fetched and the grid pages them itself, so CountsLabel shows
            // the full total.
            DataSet ds = List.GetGrid_Pages_not(sql, "@name", "%" + Name.Text + "%");
            GridView1.DataSource = ds.Tables[0].DefaultView;
            GridView1.DataBind();
            CountsLabel.Text = ds.Tables[0].Rows.Count.ToString(); //总记录数
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount); //总页数
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1); //当前页数
            // CommandName holds 1-based page numbers for PagerButtonClick. On PageIndex 2 (the
            // third page), Prev gets "2" and Next gets "4". On PageIndex 0, Prev stays "1", and
            // with a single page Next is "1".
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

        //选中行的id或姓名，以逗号分隔
        private string CheckCbx(string labelId)
        {
            // Joins the named Label's text from each checked row of the page now shown. If rows
            // with ids 5 and 9 are checked, it gives "5,9"; if none are checked, it gives "".
            string strReturn = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cSelect = (CheckBox)gr.FindControl("CheckSelect");
                Label lab = (Label)gr.FindControl(labelId);
                if (cSelect.Checked)
                {
                    strReturn = strReturn == "" ? lab.Text : strReturn + "," + lab.Text;
                }
            }
            return strReturn;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flips on every sort click, whatever the column: descending first, then
            // ascending. The new clause is bound first and then stored in SortText for later
            // rebinds.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString() == "")
                ViewState["SortDirection"] = " desc";
            else
                ViewState["SortDirection"] = "";
            string orderstr = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(orderstr);
            SortText.Value = orderstr;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // "3" selects PageIndex 2. Any exception while converting, setting or binding ends
                // in the alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value);
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            int page;
            // Checks run in order: empty, not an integer, outside 1..PageCount. With 4 pages, "5"
            // alerts and keeps the page, while "2" moves to PageIndex 1. The rebind after the
            // checks runs in every case.
            if (GoPage.Text.Trim() == "")
            {
                Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
            }
            else if (!int.TryParse(GoPage.Text.Trim(), out page))
            {
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
            else if (page < 1 || page > GridView1.PageCount)
            {
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            }
            else
            {
                GridView1.PageIndex = page - 1;
            }
            DataBindToGridview(SortText.Value);
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // A new search restarts on the first page, because the filtered result may have fewer
            // pages. The sort is kept.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // Names for the log are read before deleting. Each checked row is then deleted by the
            // integer id in its LabVisible label, and the rebind comes last so the deleted rows
            // disappear.
            string names = CheckCbx("LabNameVisible");
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                if (((CheckBox)gr.FindControl("CheckSelect")).Checked)
                {
                    List.ExeSql("delete from qp_crm_username where id=@id", "@id", int.Parse(((Label)gr.FindControl("LabVisible")).Text));
                }
            }
            List.InsertLog("删除用户[" + names + "]", "用户管理");
            DataBindToGridview(SortText.Value);
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("username_Add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("username_show.aspx?id=" + CheckCbx("LabVisible"));
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("username_update.aspx?id=" + CheckCbx("LabVisible"));
        }

        protected void ShouquanData_Click(object sender, EventArgs e)
        {
            Response.Redirect("username_qx.aspx?id=" + CheckCbx("LabVisible"));
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, so Page_Load binds again as a
            // first request without the posted search text or page.
            Response.Redirect("username.aspx");
        }
    }
}
