/*
 * Lists the id and Name of non-deleted customers whose Name contains the kh query-string value,
 * bound to GridView1 on first load. A request with no username in session instead gets a script
 * alert that sends the parent window to the login page.
 */
namespace mivetia.KHFW.Kongzhitai
{
    using System;

    public partial class khlist : System.Web.UI.Page
    {
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // Bind only on the initial request, not on postbacks.
            if (!Page.IsPostBack)
            {
                this.DataBindToGridview();
            }
        }
        /// <summary>
        /// 绑定数据到GridView
        /// </summary>
        public void DataBindToGridview()
        {
            
            
            // kh must be present in the query string, since ToString is called on it directly. It
            // is URL-decoded and passed through GetFormatStr inside the LIKE pattern, so kh=abc
            // becomes Name like '%abc%'.
            if (Request.QueryString["kh"].ToString().Trim() != "")
            {
                string sql = "select id,Name from [qp_crm_Customer] where IfDel=0 and Name like '%" + List.GetFormatStr(Server.UrlDecode(Request.QueryString["kh"].ToString().Trim())) + "%'";
                this.GridView1.DataSource = List.GetGrid_Pages_not(sql);
                this.GridView1.DataBind();
            }
            else
            {
                // The false 1!=1 returns the same two columns with zero rows, so a blank kh binds
                // an empty grid.
                string sql = "select id,Name from [qp_crm_Customer] where IfDel=0 and 1!=1";
                this.GridView1.DataSource = List.GetGrid_Pages_not(sql);
                this.GridView1.DataBind();
            }
            

        }
    }
}
