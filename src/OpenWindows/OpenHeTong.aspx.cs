/*
 * Lists contracts from qp_crm_HeTong joined to qp_crm_Customer, newest first. Only customers whose
 * Username matches the session username are included, and deleted contracts and customers are left
 * out. CreateMidSql adds two optional filters: a substring match on Zhuti and an exact match on
 * KhId. Page_Load binds on every request, and the search, reset and paging handlers bind again
 * with the current filters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.OpenWindows
{
    public partial class OpenHeTong : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        #region 生成附加sql语句
        public string CreateMidSql()
        {
            string SqlCreate = string.Empty;
            if (Zhuti.Text != "") { SqlCreate = SqlCreate + " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'"; }
            // KhId is compared with equality, not LIKE; KhName is only shown and plays no part in
            // the filter.
            if (KhId.Text != "") { SqlCreate = SqlCreate + " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'"; }
            return SqlCreate;
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (!(this.Page.IsPostBack))
            {
                Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.Button4.click(); return false;}";
                requeststr.Text = Server.UrlDecode(Request.QueryString["requeststr"].ToString());
            }

            if (!IsPostBack)
            {
                // The name box is rendered read-only, so only KhId, not typed text, drives the
                // customer filter.
                KhName.Attributes.Add("readonly", "readonly");
            }
            DataBindToGridview(CreateMidSql());
        }

        public void DataBindToGridview(string SqlCreate)
        {
            // Convert.ToString turns a missing session username into an empty string instead of
            // null, so building the query does not throw when the session has no username.
            string sql = @"select A.id,A.Zhuti,C.ZhuJiJc as KhName from [qp_crm_HeTong] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' and A.IfDel=0";
            sql = sql + SqlCreate;

            string DataList_Sql = "" + sql + " order by A.id desc";
            GridView1.DataSource = List.GetGrid_Pages_not(DataList_Sql);
            GridView1.DataBind();
        }


        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The page index is set first so that the rebind below renders the requested page.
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
            Zhuti.Text = "";
            // KhName is cleared together with KhId so the shown name matches the now-empty id
            // filter.
            KhName.Text = "";
            KhId.Text = "";
            DataBindToGridview(CreateMidSql());
        }
    }
}
