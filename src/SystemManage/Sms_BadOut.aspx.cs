/*
 * Shows rows of the badoutbox table in GridView1, filtered by username and by the calendar day of
 * SendTime, with column sorting and a hand-built pager, and lets checked rows be deleted. Every
 * refresh goes through DataBindToGridview with the ORDER BY text kept in the SortText hidden field
 * and the filter fragment that CreateMidSql rebuilds from the Realname and Settimes boxes. The
 * pager buttons carry 1-based page numbers in their CommandName; these are written on each bind
 * and read back by PagerButtonClick.
 */
#region 引用命名空间

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

#endregion

namespace mivetia.SystemManage
{
    public partial class Sms_BadOut : System.Web.UI.Page
    {
        //实例化访问数据库类
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        //获取查询条件
        public string CreateMidSql()
        {
            // Both filters are optional and each adds its own " and" clause after "where 1=1".
            // With both boxes empty the result is an empty string and every row is listed.
            string SearchSql = string.Empty;
            if (Realname.Text != "")
            {
                SearchSql += " and username like '%" + List.GetFormatStr(Realname.Text) + "%'";
            }
            if (Settimes.Text != "")
            {
                // Converting to char(10) with style 120 keeps only the year-month-day part of each
                // side. Any SendTime on the chosen day matches, whatever its time of day.
                SearchSql += " and convert(char(10),cast(SendTime as datetime),120)=convert(char(10),cast('" + List.GetFormatStr(Settimes.Text)+ "' as datetime),120) ";
            }
            return SearchSql;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                // With no username in session, the parent frame goes to /main_d.aspx and the
                // response ends, so the later reads of Session["perstr"] do not run.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                // On first load, client handlers are attached, then the grid is bound, then
                // visibility is set. Postbacks rely on each event handler to rebind.
                BindAttribute();
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }
        //权限控制
        public void Bindquanxian()
        {

            //权限验证
            List.QuanXianVis(DelData, "iiii9", Session["perstr"].ToString());

            // The same code gates both the delete button and the grid itself, and both calls need
            // Session["perstr"] to be set or ToString throws.
            List.QuanXianVis(GridView1, "iiii9", Session["perstr"].ToString());
        }

        //绑定其他属性
        public void BindAttribute()
        {
            // The readonly attribute stops the date box from being typed into in the browser.
            Settimes.Attributes.Add("readonly", "readonly");
            // Enter in the name box clicks SearchData and returns false so the key press goes no
            // further. The other buttons call client functions that can cancel the postback by
            // returning false.
            this.Realname.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            this.SearchData.Attributes["onclick"] = "javascript:return showwait();";
            this.DelData.Attributes["onclick"] = "javascript:return delcheck();";
            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            this.Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        //数据绑定
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            string Basesql = "select * from badoutbox where 1=1";
            string Sbasesql = "select count(id) from badoutbox where 1=1";
            
            string Sql = Basesql + SqlCreate;
            // The row query and count query share the filter, so CountsLabel shows the filtered
            // total rather than the table size.
            string SSql = Sbasesql + SqlCreate;

            //排序条件只允许字段名和方向
            if (!string.IsNullOrEmpty(Sqlsort) && !Regex.IsMatch(Sqlsort, @"^ order by [\w\.]+( desc)?$"))
            {
                // Sqlsort comes from the posted SortText field. Only " order by <name>" with an
                // optional " desc" survives; anything else is emptied and the query runs unsorted.
                Sqlsort = "";
            }

            string sql = "" + Sql + " " + Sqlsort;
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();

            string ssql = SSql;
            CountsLabel.Text = "" + List.GetCount(ssql) + ""; //数据总条数
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount); //共页数
            // The page count and the 1-based current page are read from the grid after DataBind,
            // not from the count query.
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1); //当前页码
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = (GridView1.PageIndex == 0) ? "1" : GridView1.PageIndex.ToString();
            // CommandName values are 1-based: on page 2 of 3 (PageIndex 1), Prev is "1", Next "3"
            // and Last "3". A single page makes Next "1".
            this.btnNext.CommandName = (GridView1.PageCount == 1) ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            this.btnLast.CommandName = GridView1.PageCount.ToString();
        }
        //格式化绑定的GridView
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            // Header and data rows get the hover handlers; footer and pager rows are left alone.
            if (rowType == DataControlRowType.Header || rowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
             }
        }
        //选择删除
        private string CheckCbxDel()
        {
            // Starts as "0", so the DELETE always has at least one value. Nothing checked gives IN
            // (0), and rows labelled 8 and 9 give IN (0,8,9).
            string strInfo = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow grw = GridView1.Rows[i];
                CheckBox cb = (CheckBox)grw.FindControl("CheckSelect");
                Label LabVisible = (Label)grw.FindControl("LabVisible");
                if (cb.Checked)
                {
                    if (strInfo == "")
                    {
                        strInfo = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strInfo = strInfo + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strInfo;
        }
        //选择名字
        private string CheckCbxNameDel()
        {
            string strInfo = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow grw = GridView1.Rows[i];
                CheckBox cb = (CheckBox)grw.FindControl("CheckSelect");
                Label LabVisible = (Label)grw.FindControl("LabNameVisible");
                if (cb.Checked)
                {
                    if (strInfo == "")
                    {
                        strInfo = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strInfo = strInfo + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strInfo;
        }
        //编辑或选择查看选择
        private string CheckCbxUpdate()
        {
            string strInfo = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow grw = GridView1.Rows[i];
                CheckBox cb = (CheckBox)grw.FindControl("CheckSelect");
                Label LabVisible = (Label)grw.FindControl("LabVisible");
                if (cb.Checked)
                {
                    if (strInfo == "")
                    {
                        strInfo = LabVisible.Text.ToString();
                    }
                    else
                    {
                        strInfo = strInfo + "," + LabVisible.Text.ToString();
                    }
                }
            }
            return strInfo;
        }


        //头部排序
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string ss = "";
            // The direction flag in ViewState is shared by every column and flips on each click.
            // Clicking SendTime twice gives " order by SendTime desc" and then " order by
            // SendTime".
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
                this.ViewState["SortDirection"] = " desc";
            else
                this.ViewState["SortDirection"] = "";
            ss = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(ss, CreateMidSql());
            // Kept in SortText after binding so that paging, searching and deleting reuse the same
            // order.
            this.SortText.Value = ss;
        }
        //翻页按扭
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName "1" means PageIndex 0. A parse failure or a sender that is not a
                // LinkButton ends in the catch alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        //自己设置页面跳转
        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            try
            {
                // An empty entry, "0", or a number above PageCount is turned away with an alert.
                // Non-numeric text throws inside Convert.ToInt32. A negative entry passes these
                // tests but fails the range check below, leaving the page unchanged.
                if (this.GoPage.Text.Trim().ToString() == "")
                {

                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (this.GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(this.GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (this.GoPage.Text.Trim() != "")
                    {
                        int PageIndex = int.Parse(this.GoPage.Text.Trim()) - 1;
                        if (PageIndex >= 0 && PageIndex < GridView1.PageCount)
                        {
                            GridView1.PageIndex = PageIndex;
                        }
                    }
                }
                // Every branch that did not throw rebinds here, keeping the current sort and
                // filter.
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                // The catch also rebinds, so the grid renders before the alert.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
             }
        }
        //查询事件
        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Searching keeps the current PageIndex and sort; only the filter is rebuilt.
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        //删除事件
        protected void DelData_Click(object sender, EventArgs e)
        {
            string strInfo = CheckCbxDel();
            // Deletes every checked id straight away, then writes a fixed log text that does not
            // list which rows went, and rebinds with the same sort and filter.
            string SQL = "  Delete from badoutbox  where ID in (" + strInfo + ")";
            //执行SQL语句
            List.ExeSql(SQL);  //删除
            List.InsertLog ("删除发送失败短信", "发送失败短信");
            DataBindToGridview(SortText.Value, CreateMidSql()); //数据绑定
        }
        //返回按扭
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            // Redirecting to the page itself starts a fresh first load, which resets the filters,
            // sort and page.
            Response.Redirect("Sms_BadOut.aspx");

        }
    }
}
