/*
 * Shows one qp_crm_Jishiben record, chosen by the query-string id, as read-only labels, and offers
 * buttons to open its edit page or delete it. Page_Load turns away requests that have no session
 * username and fills the labels only on the first request. Both button handlers reuse the same id
 * from the query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;

using System.Data.SqlClient;  //这个是用来连接MSSQL的DB要用到的命名空间

namespace mivetia.PublicPage
{
    public partial class Jsb_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)//验证是否登陆
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                // The result of the client-side zx() decides whether the postback happens; a false
                // return cancels the delete.
                DelData.Attributes.Add("onclick", "javascript:return zx();");

                string Sql = "select * from qp_crm_Jishiben where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    // A null date throws FormatException here, because DBNull.ToString() yields an
                    // empty string; the short date follows the server's culture.
                    Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                    Neirong.Text = List.TbToLb(dr["Neirong"].ToString());
                    Realname.Text = dr["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();

                    
     
                }
                if (dr != null)
                {
                    dr.Close();
                }

            }

        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // Redirects to the edit page and passes the same id on.
            Response.Redirect("Jsb_update.aspx?id="+List.GetFormatStr(Request.QueryString ["id"])+"");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string Sql = "  Delete from qp_crm_Jishiben  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(Sql);
            // The log entry is written after the delete runs, and then the script closes the
            // window.
            List.InsertLog("删除记事本", "记事本");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }
    }
}
