/*
 * Shows one qp_crm_CaiGouJF record, chosen by the id in the query string, as labels and two text
 * boxes. Page_Load first sends a session with no username back to /main_d.aspx. Otherwise, on the
 * first request only, it reads the row and fills each control. CgName and CpName show what
 * TypeCodecrm returns for the stored CgId and CpId.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouJF_show1 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null) //用户未登录
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the page here, so nothing below runs for a session with no
                // username.
                Response.End();
            }
            else                               //用户已登录
            {
                // Controls keep their values in view state across postbacks, so the record is read
                // only on the first request.
                if (!Page.IsPostBack)
                {
                    string sql0 = "select * from qp_crm_CaiGouJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader reader0;
                    reader0 = List.GetList(sql0);
                    // If GetList returns null or no row matches the id, the controls keep their
                    // markup defaults.
                    if (reader0 != null && reader0.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", reader0["CgId"].ToString());
                        CgId.Text = reader0["CgId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader0["CpId"].ToString());
                        CpId.Text = reader0["CpId"].ToString();
                        // DateTime.Parse throws if the column is empty or not a date; only the
                        // date part is shown, in the server culture's short format.
                        ShijianJh.Text = DateTime.Parse(reader0["ShijianJh"].ToString()).ToShortDateString();
                        Shuliang.Text = reader0["Shuliang"].ToString();
                        Jieshouren.Text = reader0["Jieshouren"].ToString();
                        Beizhu.Text = reader0["Beizhu"].ToString();
                        Realname.Text = reader0["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(reader0["NowTimes"].ToString()).ToShortDateString();
                    }
                    // The reader is closed whether or not a row was read.
                    if (reader0 != null)
                    {
                        reader0.Close();
                    }
                }
            }
        }
    }
}
