/*
 * Shows one payment-plan record read-only. On the first GET of a logged-in session, it loads the
 * qp_crm_HuiKuanJH row whose id comes from the query string and copies its fields into labels. The
 * contract id is turned into its Zhuti text through List.TypeCodecrm, and dates are shortened.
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

namespace mivetia.HTDD.HeTong
{
    public class HuiKuanJH_show1 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label HuikuanRq;
        protected Label Qici;
        protected Label Jine;
        protected Label WbBeizhu;
        protected Label Huikuan;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox HtDd;

        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session username, the page writes a script that alerts and sends the
            // parent window to /main_d.aspx. Response.End then stops the request, so no query
            // runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {

                    string strSql = "select * from qp_crm_HuiKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader reader = List.GetList(strSql);
                    // When no row matches the id, every label keeps its markup default.
                    if (reader != null && reader.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", reader["HtDd"].ToString());
                        // The raw contract id is kept in the HtDd box beside the resolved name
                        // shown in HtDdName.
                        HtDd.Text = reader["HtDd"].ToString();
                        // DateTime.Parse throws for an empty or non-date value. ToShortDateString
                        // drops the time part and formats by the server culture.
                        HuikuanRq.Text = DateTime.Parse(reader["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.Text = reader["Qici"].ToString();
                        Jine.Text = reader["Jine"].ToString();
                        WbBeizhu.Text = reader["WbBeizhu"].ToString();
                        // Status codes 1 to 4 become text labels, so "2" shows as 已回. The
                        // replacement texts contain no digits, so a later Replace never alters
                        // text produced by an earlier one.
                        Huikuan.Text = reader["Huikuan"].ToString().Replace("1", "未回").Replace("2", "已回").Replace("3", "不提醒").Replace("4", "意外终止");
                        Beizhu.Text = reader["Beizhu"].ToString();
                        Realname.Text = reader["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(reader["NowTimes"].ToString()).ToShortDateString();

                    }
                    // The reader is closed whether or not a row was read.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

            }
        }

    }
}
