/*
 * Shows one qp_crm_KaiPiao row, chosen by the id query value, in read-only labels after the same
 * session check as the list pages. Lookups turn the stored contract and type ids into display
 * names, and the raw contract id goes into the HtDd text box. Both dates are cut down to short
 * date strings. When no row matches, the controls keep their markup values.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.Fenxi.Hetong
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

        //引用通用类
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;//类型转化	
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            //是否登陆超时
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                // The row is read once, on the first request; postbacks leave the labels as they
                // were rendered.
                string sql = "select * from qp_crm_KaiPiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader reader = List.GetList(sql);
                if (reader != null && reader.Read())
                {
                    // TypeCodecrm and TypeCode supply display text for the stored ids, while HtDd
                    // keeps the raw contract id for the page.
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", reader["HtDd"].ToString());
                    HtDd.Text = reader["HtDd"].ToString();
                    Neirong.Text = reader["Neirong"].ToString();
                    // DateTime.Parse reads the stored value's text form, and ToShortDateString
                    // drops the time, both in the server's current culture.
                    Riqi.Text = DateTime.Parse(reader["Riqi"].ToString()).ToShortDateString();
                    Leixing.Text = List.TypeCode("qp_crm_DataFile", reader["Leixing"].ToString());
                    Jine.Text = reader["Jine"].ToString();
                    Haoma.Text = reader["Haoma"].ToString();
                    Qici.Text = reader["Qici"].ToString();
                    JingShouren.Text = reader["JingShouren"].ToString();
                    // Replace works on the whole text, so a stored 1 shows as 未回款 and a 2 as 已回款,
                    // and every 1 or 2 digit inside any other value is replaced the same way.
                    Huikuan.Text = reader["Huikuan"].ToString().Replace("1", "未回款").Replace("2", "已回款");
                    Beizhu.Text = reader["Beizhu"].ToString();
                    Realname.Text = reader["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(reader["NowTimes"].ToString()).ToShortDateString();
                 
                }
                // The reader is closed whenever GetList returned one, whether or not a row was
                // found.
                if (reader != null) reader.Close();
            }
        }
    }
}
