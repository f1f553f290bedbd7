/*
 * Shows one qp_crm_Username record, picked by the id query value, as labels. The unit, role and
 * post ids are turned into display text through TypeCode against their lookup tables, and the
 * Iflogin flag is shown as 是 or 否. Button2_Click returns to username.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    public partial class username_show : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A page object is created for each request, so this builds a fresh binder on every
            // load, before the session check.
            if (list == null)
            {
                list = new ixvetro.Public.BindDrowDownList(List);
            }

            string sql; SqlDataReader rd;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                sql = "select * from qp_crm_Username where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                rd = List.GetList(sql);
                // If no row matches, every label keeps its markup default.
                if (rd != null && rd.Read())
                {
                    BuMenId.Text = List.TypeCode("qp_crm_UnitName", rd["UnitId"].ToString());
                    JueseId.Text = List.TypeCode("qp_crm_Respon", rd["ResponId"].ToString());
                    Zhiweiid.Text = List.TypeCode("qp_crm_PostName", rd["PostId"].ToString());
                    Username.Text = rd["Username"].ToString();
                    Realname.Text = rd["Realname"].ToString();
                    Email.Text = rd["Email"].ToString();
                    ShouJi.Text = rd["ShouJi"].ToString();
                    // Each "1" character becomes 是 and each "0" becomes 否, so a stored 1 shows 是
                    // and a stored 0 shows 否.
                    Iflogin.Text = rd["Iflogin"].ToString().Replace("1", "是").Replace("0", "否");

                    Sex.Text = rd["Sex"].ToString();
                    Remark.Text = rd["Remark"].ToString();
                }
                if (rd != null)
                {
                    rd.Close();
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("username.aspx");
        }
    }
}
