/*
 * Shows one qp_crm_CaiGouJF record, chosen by the id query-string value, as labels once the
 * session has a username. Page_Load runs the lookup only on the first request. It reads one row
 * through a SqlDataReader, turns the CgId and CpId values into display names through
 * List.TypeCodecrm, and then closes the reader.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace mivetia.CGGL.Jiankong
{
    public partial class CaiGouJF_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // If there is no username, the script sends the parent window to the login page and
            // Response.End stops the request, so the query never runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (this.Page.IsPostBack == false)
            {
                string sql = "select * from qp_crm_CaiGouJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(sql);
                // When no row matches the id, every label keeps its markup default.
                if (dr != null && dr.Read())
                {
                    CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                    CgId.Text = dr["CgId"].ToString();
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                    CpId.Text = dr["CpId"].ToString();
                    // DateTime.Parse throws if the stored text cannot be parsed, and the shown
                    // text follows the server culture's short date pattern.
                    ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                    Shuliang.Text = dr["Shuliang"].ToString();
                    Jieshouren.Text = dr["Jieshouren"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                    Realname.Text = dr["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

    }
}
