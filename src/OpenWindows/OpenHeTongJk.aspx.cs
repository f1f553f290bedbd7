/*
 * Popup listing contracts whose customer owner is among the users monitored by the current
 * supervisor, optionally filtered by subject and customer id. The grid is rebound on every
 * request, postbacks included, using the filter from CreateMidSql. The decoded requeststr query
 * value is kept in a label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace mivetia.OpenWindows
{
    public partial class OpenHeTongJk : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        //###############组织你需要查询的中间Sql
        public string CreateMidSql()
        {
            string MidSql = string.Empty;
            if (Zhuti.Text != "")
            {
                MidSql += " and A.Zhuti like '%" + List.GetFormatStr(Zhuti.Text) + "%'";
            }
            if (KhId.Text != "")
            {
                MidSql += " and A.KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            return MidSql;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (!Page.IsPostBack)
            {
                // Pressing Enter in the subject box clicks the search button instead of submitting
                // the form.
                Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.Button4.click(); return false;}";
                // Calling ToString() on a missing requeststr parameter throws a
                // NullReferenceException.
                requeststr.Text = Server.UrlDecode(Request.QueryString["requeststr"].ToString());
            }
            if (!IsPostBack)
            {
                KhName.Attributes.Add("readonly", "readonly");
            }
            // Because binding happens on every load, the button and paging handlers bind a second
            // time after it.
            DataBindToGridview(CreateMidSql());
        }
        public void DataBindToGridview(string SqlCreate)
        {
            // Both the monitored list and the owner are wrapped in commas so only whole names
            // match: "u1,u2" becomes ",u1,u2," and owner u1 gives ",u1,", found at a position
            // above 0. A supervisor with no monitoring row gives a NULL subquery, so no contracts
            // appear.
            string Cmd = "select A.id,A.Zhuti,C.ZhuJiJc as KhName from [qp_crm_HeTong] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"')+',') > 0 and A.IfDel=0";
            string SqlCmd = Cmd + SqlCreate;
            string SqlCreatePages = string.Empty;
            SqlCreatePages = "" + SqlCmd + " order by A.id desc";
            GridView1.DataSource = List.GetGrid_Pages_not(SqlCreatePages);
            GridView1.DataBind();
        }
        protected void GridView1_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding so that page is the one rendered.
            GridView1.PageIndex = e.NewPageIndex;//绑定当前选中的页索引
            DataBindToGridview(CreateMidSql());//绑定表空间分页列表
            GridView1.DataBind();//重新绑定数据
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            DataBindToGridview(CreateMidSql());//绑定表空间分页列表
        }
        protected void Button5_Click(object sender, EventArgs e)
        {
            // Clearing all three boxes makes CreateMidSql return empty, so the full list is shown
            // again.
            Zhuti.Text = "";
            KhName.Text = "";
            KhId.Text = "";
            DataBindToGridview(CreateMidSql());//绑定表空间分页列表
        }
    }
}
