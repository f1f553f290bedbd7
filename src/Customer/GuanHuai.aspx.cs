/*
 * Lists the current user's customer-care records for customers not marked deleted, with subject
 * and customer-name filters, paging and sorting in a GridView. Where builds the shared FROM/WHERE
 * text and a flat name-value parameter list. DataBindToGridview uses that text twice, once for the
 * rows and once for the total, so the count always follows the grid's filter. The hidden SortText
 * field carries the chosen ORDER BY across postbacks, and every rebind from paging, jumping or
 * searching passes it back in. CheckCbx turns the ticked rows into an id list that drives the
 * view, edit and delete actions.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace mivetia.Customer
{
    /// <summary>
    /// 客户关怀列表：当前用户录入的、未删除客户的关怀记录，可按主题和客户名称查询，
    /// 新增、修改时转到 CustomerGuanHuai_add / GuanHuai_update，查看转到 PublicPage/GuanHuai_show1。
    /// </summary>
    public partial class GuanHuai : System.Web.UI.Page
    {
        /// <summary>
        /// Data helper for queries, permission checks and logging. Inside this class the bare name
        /// List means this field, while List&lt;object&gt; still names the generic type.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Session username is set at login. Without it the page writes a timeout alert that
            // sends the parent frame to the entry page, and Response.End stops the rest of the
            // page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Setup and the first binding run only on the initial GET. Later binds come from
                // the event handlers, so filters and paging are not reset on every postback.
                BindAttribute();
                DataBindToGridview(SortText.Value);
                Bindquanxian();
            }
        }

        /// <summary>
        /// Each control goes to QuanXianVis with its own code and the permission string the login
        /// page stored in Session["perstr"]. The grid and the view button share one code.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "aaaa5b", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "aaaa5c", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "aaaa5c", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "aaaa5d", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "aaaa5e", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // Pressing Enter in the subject box clicks the search button and returns false, which
            // replaces the browser's default form submit.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            // Each button's onclick returns the result of a client-side script, so a false result
            // cancels the postback.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 查询条件的SQL与参数
        /// </summary>
        private string Where(List<object> parameters)
        {
            // The inner join to customers drops care records whose customer is missing or has
            // IfDel other than 0. The left join to the data-file table keeps records whose type
            // has no match, which leaves LeixingName empty.
            string where = " from qp_crm_GuanHuai as A left join qp_crm_DataFile as B on A.Leixing = B.id inner join qp_crm_Customer as C on A.KhId = C.id where C.IfDel=0 and A.Username=@username";
            // Parameters are added as alternating name and value items, e.g. ["@username", "u1",
            // "@zhuti", "%visit%"], and the caller passes the same array to both queries.
            parameters.AddRange(new object[] { "@username", Session["username"].ToString() });
            if (Zhuti.Text.Trim() != "")
            {
                where += " and A.Zhuti like @zhuti";
                // The search text is wrapped in % so LIKE matches it anywhere in the subject. It
                // stays a parameter value and is not spliced into the SQL.
                parameters.AddRange(new object[] { "@zhuti", "%" + Zhuti.Text.Trim() + "%" });
            }
            if (KhName.Text.Trim() != "")
            {
                where += " and C.Name like @khname";
                parameters.AddRange(new object[] { "@khname", "%" + KhName.Text.Trim() + "%" });
            }
            return where;
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Only an empty string, or " order by " plus a word or dotted name with an optional "
            // desc", is kept; anything else falls back to order by A.id desc. For example " order
            // by A.Zhuti desc" is kept, while " order by A.Zhuti; x" becomes "".
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^( order by [\w\.]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            List<object> parameters = new List<object>();
            string where = Where(parameters);
            GridView1.DataSource = List.GetGrid_Pages_not("select A.id,A.Zhuti,A.Lxr,A.Shijian,A.Zhixingren,A.SetTimes,B.Name as LeixingName,C.Name as KhName" + where + " " + (Sqlsort == "" ? "order by A.id desc" : Sqlsort), parameters.ToArray());
            GridView1.DataBind();
            // The count reuses the same where text and parameters, so it shows the size of the
            // whole filtered result, not of the current page.
            CountsLabel.Text = Convert.ToString(List.GetCount("select count(A.id)" + where, parameters.ToArray()));
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Pager buttons keep 1-based page numbers in CommandName. On PageIndex 2 (page 3),
            // Prev holds "2" and Next holds "4". On the first page Prev stays "1", and with a
            // single page Next stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get the hover handlers; pager and footer rows stay plain.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// 选中行的id，以逗号分隔
        /// </summary>
        private string CheckCbx()
        {
            // Only checked rows whose hidden id label parses as an int are joined, so the result
            // holds only digits and commas, e.g. "5,9", or "" when nothing is checked.
            string ids = "";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                CheckBox cb = (CheckBox)gr.FindControl("CheckSelect");
                Label lb = (Label)gr.FindControl("LabVisible");
                int id;
                if (cb.Checked && int.TryParse(lb.Text, out id))
                {
                    ids = ids == "" ? id.ToString() : ids + "," + id;
                }
            }
            return ids;
        }

        /// <summary>
        /// Names are read from the rows as they are currently bound. DelData calls this after
        /// deleting but before DataBindToGridview, while the grid still shows the ticked rows.
        /// </summary>
        private string CheckCbxName()
        {
            string names = "";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow gr = GridView1.Rows[i];
                if (((CheckBox)gr.FindControl("CheckSelect")).Checked)
                {
                    string name = ((Label)gr.FindControl("LabNameVisible")).Text;
                    names = names == "" ? name : names + "," + name;
                }
            }
            return names;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // A single direction flag serves every column. Each sort click flips between " desc"
            // and ascending, whichever column was sorted before.
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString() == "")
            {
                ViewState["SortDirection"] = " desc";
            }
            else
            {
                ViewState["SortDirection"] = "";
            }
            string sort = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(sort);
            // The sort is stored after binding, so later paging and searches reuse this order.
            SortText.Value = sort;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a 1-based page, so 1 is subtracted. Any failure while parsing
                // or binding goes to the catch, which shows the "no such page" alert.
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
            // The checks run in order: empty, not a number, then outside 1..PageCount. Only a
            // valid number changes PageIndex, but the grid is rebound in every case.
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
            // A new search starts again from the first page, because the old index may exceed the
            // new result's page count.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("CustomerGuanHuai_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The whole id list goes to the view page, e.g. id=5,9.
            Response.Redirect("../PublicPage/GuanHuai_show1.aspx?id=" + CheckCbx());
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The edit page receives the same comma-separated list as the view page.
            Response.Redirect("GuanHuai_update.aspx?id=" + CheckCbx());
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string ids = CheckCbx();
            if (ids == "")
            {
                Response.Write("<script language=javascript>alert('请选择要删除的记录！');</script>");
                return;
            }
            // Records are deleted one id at a time. int.Parse cannot fail here, because CheckCbx
            // only emits ids it has already parsed.
            foreach (string id in ids.Split(','))
                List.ExeSql("delete from qp_crm_GuanHuai where id=@id", "@id", int.Parse(id));
            // The log entry lists the names of the ticked rows between brackets, e.g. 删除客户关怀[A,B].
            List.InsertLog("删除客户关怀[" + CheckCbxName() + "]", "客户关怀");
            DataBindToGridview(SortText.Value);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The redirect makes a fresh non-postback request, so Page_Load runs its first-load
            // setup and binding again.
            Response.Redirect("GuanHuai.aspx");
        }
    }
}
