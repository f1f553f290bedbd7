/*
 * Shows one payment-plan record from qp_crm_HuiKuanJH as read-only labels on first load, chosen by
 * the id query value. The contract title is looked up from qp_crm_HeTong by the stored HtDd value,
 * status codes are turned into words, and dates are cut to short date text. An expired session is
 * sent to the start page instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.Fenxi.Hetong
{
    public class HuiKuanJH_show : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label HtDdName;
        protected System.Web.UI.WebControls.Label HuikuanRq;
        protected System.Web.UI.WebControls.Label Qici;
        protected System.Web.UI.WebControls.Label Jine;
        protected System.Web.UI.WebControls.Label WbBeizhu;
        protected System.Web.UI.WebControls.Label Huikuan;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox HtDd;

        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                string sql;
                SqlDataReader Sdr;
                sql = "select * from qp_crm_HuiKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                Sdr = List.GetList(sql);
                // If no row matches the id, every label keeps its markup text; the reader is still
                // closed below.
                if (Sdr != null && Sdr.Read())
                {
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", Sdr["HtDd"].ToString());
                    // The raw contract id is kept in the text box, while HtDdName shows the title
                    // looked up for it.
                    HtDd.Text = Sdr["HtDd"].ToString();
                    // DateTime.Parse throws if the column is empty or not a date, so the record
                    // must hold real dates here and for NowTimes.
                    HuikuanRq.Text = DateTime.Parse(Sdr["HuikuanRq"].ToString()).ToShortDateString();
                    Qici.Text = Sdr["Qici"].ToString();
                    Jine.Text = Sdr["Jine"].ToString();
                    WbBeizhu.Text = Sdr["WbBeizhu"].ToString();
                    // Maps codes 1 to 4 to status words. The inserted words hold no digits, so
                    // later Replace calls never alter earlier results, and "3" ends up as 不提醒.
                    Huikuan.Text = Sdr["Huikuan"].ToString().Replace("1", "未回").Replace("2", "已回").Replace("3", "不提醒").Replace("4", "意外终止");
                    Beizhu.Text = Sdr["Beizhu"].ToString();
                    Realname.Text = Sdr["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(Sdr["NowTimes"].ToString()).ToShortDateString();
                }
                // Closed whether or not a row was read, so the reader is not left open for the
                // rest of the request.
                if (Sdr != null)
                {
                    Sdr.Close();
                }
            }
        }
    }
}
