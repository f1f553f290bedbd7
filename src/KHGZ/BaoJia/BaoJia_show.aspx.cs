/*
 * Shows one quote record read-only. On the first, non-postback request of a logged-in session it
 * reads the qp_crm_BaoJia row whose id matches the id query-string value and copies its columns
 * into labels and two text boxes. With no username in session it writes an alert script that sends
 * the parent window to /main_d.aspx and ends the response, so nothing after it runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.KHGZ.BaoJia
{
    public partial class BaoJia_show : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sqlstr = "select * from qp_crm_BaoJia where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader reader = List.GetList(sqlstr);

                    // When the reader is null or no row matches the id, the labels keep the text
                    // from the markup.
                    if (reader != null && reader.Read())
                    {
                        // Names are looked up through Db from the stored ids, while the raw ids go
                        // into the KhId and CpId text boxes.
                        KhName.Text = List.TypeCode("qp_crm_Customer", reader["KhId"].ToString());
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader["CpId"].ToString());
                        KhId.Text = reader["KhId"].ToString();
                        CpId.Text = reader["CpId"].ToString();
                        Baojia.Text = HttpUtility.HtmlEncode(reader["Baojia"].ToString());
                        Zhuti.Text = HttpUtility.HtmlEncode(reader["Zhuti"].ToString());
                        // DateTime.Parse throws if Shijian (or NowTimes below) is empty or not a
                        // date; otherwise only the date part is shown, in the server's short date
                        // format.
                        Shijian.Text = DateTime.Parse(reader["Shijian"].ToString()).ToShortDateString();
                        Jieshouren.Text = HttpUtility.HtmlEncode(reader["Jieshouren"].ToString());
                        BaoJiaren.Text = HttpUtility.HtmlEncode(reader["BaoJiaren"].ToString());
                        // These four fields go through List.TbToLb rather than HtmlEncode.
                        Jiaofu.Text = List.TbToLb(reader["Jiaofu"].ToString());
                        Fukuan.Text = List.TbToLb(reader["Fukuan"].ToString());
                        Yunshu.Text = List.TbToLb(reader["Yunshu"].ToString());
                        Beizhu.Text = List.TbToLb(reader["Beizhu"].ToString());
                        Realname.Text = HttpUtility.HtmlEncode(reader["Realname"].ToString());
                        NowTimes.Text = DateTime.Parse(reader["NowTimes"].ToString()).ToShortDateString();
                    }
                    // Closed whether or not a row was read.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }
    }
}
