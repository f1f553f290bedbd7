/*
 * Displays one qp_crm_BaoJia record, chosen by the id query value, in read-only labels filled on
 * the first request only. Customer and product names are looked up from their ids through the Db
 * helper. Free-text fields go through HtmlEncode or TbToLb before display, and the two date fields
 * are shown as short dates. The raw customer and product ids are also kept in the KhId and CpId
 * text boxes.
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
namespace mivetia.KHGZ.Jiankong
{
    public class BaoJia_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Zhuti;
        protected Label KhName;
        protected Label CpName;
        protected Label Baojia;
        protected Label Shijian;
        protected Label Jieshouren;
        protected Label BaoJiaren;
        protected Label Jiaofu;
        protected Label Fukuan;
        protected Label Yunshu;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox KhId;
        protected TextBox CpId;

        Db List = new Db();
        /// <summary>
        /// Assigned in Page_Load once the Db helper exists.
        /// </summary>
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
                if (!IsPostBack)
                {
                    string strsql = "select * from qp_crm_BaoJia where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader tmpReader = List.GetList(strsql);
                    if (tmpReader != null)
                    {
                        if (tmpReader.Read())
                        {
                            KhName.Text = List.TypeCode("qp_crm_Customer", tmpReader["KhId"].ToString());
                            CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", tmpReader["CpId"].ToString());
                            KhId.Text = tmpReader["KhId"].ToString();
                            CpId.Text = tmpReader["CpId"].ToString();
                            // Single-line fields are HTML-encoded here, while the longer text
                            // fields below go through TbToLb instead.
                            Baojia.Text = HttpUtility.HtmlEncode(tmpReader["Baojia"].ToString());
                            Zhuti.Text = HttpUtility.HtmlEncode(tmpReader["Zhuti"].ToString());
                            // DateTime.Parse throws if the column is null or not a date, so both
                            // date columns must hold values. ToShortDateString formats with the
                            // server's current culture.
                            Shijian.Text = DateTime.Parse(tmpReader["Shijian"].ToString()).ToShortDateString();
                            Jieshouren.Text = HttpUtility.HtmlEncode(tmpReader["Jieshouren"].ToString());
                            BaoJiaren.Text = HttpUtility.HtmlEncode(tmpReader["BaoJiaren"].ToString());
                            Jiaofu.Text = List.TbToLb(tmpReader["Jiaofu"].ToString());
                            Fukuan.Text = List.TbToLb(tmpReader["Fukuan"].ToString());
                            Yunshu.Text = List.TbToLb(tmpReader["Yunshu"].ToString());
                            Beizhu.Text = List.TbToLb(tmpReader["Beizhu"].ToString());
                            Realname.Text = tmpReader["Realname"].ToString();
                            NowTimes.Text = DateTime.Parse(tmpReader["NowTimes"].ToString()).ToShortDateString();
                        }
                    }
                    // Closed whether or not a row was found.
                    if (tmpReader != null)
                    {
                        tmpReader.Close();
                    }
                }
            }
        }
    }
}
