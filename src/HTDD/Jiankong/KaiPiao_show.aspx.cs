/*
 * Shows a single qp_crm_KaiPiao row in labels. The first load fetches the row whose id equals the
 * id query value and looks up display text for HtDd in qp_crm_HeTong and for Leixing in
 * qp_crm_DataFile. The other columns are copied as they are.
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

namespace mivetia.HTDD.Jiankong
{
    public class KaiPiao_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label Neirong;
        protected Label Leixing;
        protected Label Jine;
        protected Label Haoma;
        protected Label Riqi;
        protected Label Qici;
        protected Label JingShouren;
        protected Label Huikuan;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox HtDd;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            string sql;
            SqlDataReader dr;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                sql = "select * from qp_crm_KaiPiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sql);
                // A missing row leaves the labels unset; dr is closed whenever GetList returned a
                // reader.
                if (dr != null && dr.Read())
                {
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString()).ToString();
                    // The raw HtDd key goes into a text box, while HtDdName shows the looked-up
                    // Zhuti text.
                    HtDd.Text = dr["HtDd"].ToString();
                    Neirong.Text = dr["Neirong"].ToString();
                    // Parse follows the server culture and fails on a null or non-date Riqi; only
                    // the date part is displayed.
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString()).ToString();
                    Jine.Text = dr["Jine"].ToString();
                    Haoma.Text = dr["Haoma"].ToString();
                    Qici.Text = dr["Qici"].ToString();
                    JingShouren.Text = dr["JingShouren"].ToString();
                    // Both digits are replaced everywhere they occur, so 2 becomes the second
                    // label. The first label has no digit, so the second Replace leaves it intact.
                    Huikuan.Text = dr["Huikuan"].ToString().Replace("1", "未回款").Replace("2", "已回款");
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
