/*
 * Lists each unit row from qp_crm_UnitName as one link per line, in QxString order, and puts the
 * result into the UnitTree label. Each link opens Bumen_add.aspx with that unit's id in the
 * nextrform frame. If the session has no username, the page shows an alert and ends instead.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    /// <summary>
    /// 部门树：按QxString排列各部门（LineW+名称），点击部门在其下新增部门
    /// </summary>
    public partial class Bumen_left : System.Web.UI.Page
    {
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            StringBuilder tree = new StringBuilder();
            SqlDataReader dr = List.GetList("select id,LineW,Name from qp_crm_UnitName order by QxString asc");
            while (dr.Read())
            {
                // LineW and Name are joined before HTML-encoding, so both are shown as plain text.
                tree.Append("<a href=\"Bumen_add.aspx?id=" + dr["id"] + "\" target=\"nextrform\">"
                    + HttpUtility.HtmlEncode(dr["LineW"].ToString() + dr["Name"].ToString()) + "</a><br />");
            }
            dr.Close();
            UnitTree.Text = tree.ToString();
        }
    }
}
