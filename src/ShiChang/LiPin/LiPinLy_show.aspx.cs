/*
 * Shows one gift-usage record from qp_crm_LiPinLy, chosen by the id query-string value, on the
 * first load after a session check. The item name is looked up in qp_crm_LiPin by YinShuaID and
 * the date is shortened. The quantity goes both into a label and into the Shuliangs text box, and
 * Yongyu passes through TbToLb before display.
 */
namespace mivetia.ShiChang.LiPin {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls; using System.Data.SqlClient;

    public class LiPinLy_show : System.Web.UI.Page {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label YinShuaID;
        protected Label LingYong;
        protected Label Shijian;
        protected Label Shuliang;
        protected Label Yongyu;
        protected TextBox Shuliangs;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e) {
            if (Session["username"] == null) {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request after the redirect script, so no record is read
                // without a session user.
                Response.End();
            }
            else {
                if (!Page.IsPostBack) {
                    string selectstr = "select * from qp_crm_LiPinLy where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader READER = List.GetList(selectstr);
                    // If the id matches no row, every field stays empty.
                    if (READER != null && READER.Read()) {
                        YinShuaID.Text = List.TypeCodecrm("Mingcheng", "qp_crm_LiPin",READER["YinShuaID"].ToString());
                        LingYong.Text = READER["LingYong"].ToString();
                        // A short date of exactly "1900/1/1" is shown as blank. This only matches
                        // when the server culture formats short dates as year/month/day without
                        // leading zeros. DateTime.Parse throws on an empty or invalid value.
                        Shijian.Text = DateTime.Parse(READER["Shijian"].ToString()).ToShortDateString().Replace("1900/1/1", "");
                        Shuliang.Text = READER["Shuliang"].ToString();
                        Shuliangs.Text = READER["Shuliang"].ToString();
                        Yongyu.Text = List.TbToLb(READER["Yongyu"].ToString());
                    }
                    if (READER != null) {
                        READER.Close();
                    }
                }
            } 
        }
    }
}
