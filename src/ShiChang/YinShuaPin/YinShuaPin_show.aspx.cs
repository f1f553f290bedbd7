/*
 * Displays one printed-material record from qp_crm_YinShuaPin, chosen by the id query parameter,
 * in read-only labels. The labels are loaded only on the first request, and a session without a
 * username gets only a timeout alert and a redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.ShiChang.YinShuaPin
{
    public partial class YinShuaPin_show : System.Web.UI.Page
    {
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // If no row matches the id, the labels keep their markup defaults, and the reader
                // is still closed afterwards.
                string strsql = "select * from qp_crm_YinShuaPin where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    Mingcheng.Text  = dr["Mingcheng"].ToString();
                    Yinliang.Text   = dr["Yinliang"].ToString();
                    Kucun.Text      = dr["Kucun"].ToString();
                    Zongjia.Text    = dr["Zongjia"].ToString();
                    Danwei.Text     = dr["Danwei"].ToString();
                    // Miaoshu and LianXi are passed through TbToLb; the remaining fields are shown
                    // as stored.
                    Miaoshu.Text    = List.TbToLb(dr["Miaoshu"].ToString());
                    YinShua.Text    = dr["YinShua"].ToString();
                    JieQiaRen.Text  = dr["JieQiaRen"].ToString();
                    LianXi.Text     = List.TbToLb(dr["LianXi"].ToString());                                             
                }
                if (dr != null) dr.Close();
            }
        }
    }
}
