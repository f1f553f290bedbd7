/*
 * Lists the rows of qp_crm_GongyinShang whose IfDel is 0, newest id first, in GridView1. The list
 * can be narrowed by a substring match on Mingcheng using the Name box. Page_Load binds on every
 * request, postbacks included. The search, reset and paging handlers then bind again, each time
 * with the filter that CreateMidSql builds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.OpenWindows
{
    public partial class OpenGongyinShang : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        #region 生成附加sql语句
        /// <summary>
        /// Returns an AND clause that is appended after the base WHERE; an empty Name box gives an
        /// empty string and so no filter.
        /// </summary>
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (Name.Text != "") { SqlCreate = SqlCreate + " and A.Mingcheng like '%" + List.GetFormatStr(Name.Text) + "%'"; }
            return SqlCreate;
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (!(this.Page.IsPostBack))
            {
                // Enter in the Name box clicks Button4, and returning false stops the browser from
                // submitting the form by itself.
                Name.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.Button4.click(); return false;}";
                // The requeststr query-string value must be present on the first request, since
                // ToString is called on it directly.
                requeststr.Text = Server.UrlDecode(Request.QueryString["requeststr"].ToString());
            }
            DataBindToGridview(CreateMidSql());
        }

        public void DataBindToGridview(string SqlCreate)
        {
            string sql = @"select A.id,A.Mingcheng,A.ZhuJi from [qp_crm_GongyinShang] as [A] where A.IfDel=0";
            sql = sql + SqlCreate;

            string DataList_Sql = "" + sql + " order by A.id desc";
            GridView1.DataSource = List.GetGrid_Pages_not(DataList_Sql);
            GridView1.DataBind();
        }


        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index has to be set before rebinding, so the grid renders that page.
            GridView1.PageIndex = e.NewPageIndex;
            DataBindToGridview(CreateMidSql());
            GridView1.DataBind();
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CreateMidSql());
        }
        protected void Button5_Click(object sender, EventArgs e)
        {
            Name.Text = "";
            DataBindToGridview(CreateMidSql());
        }
    }
}
