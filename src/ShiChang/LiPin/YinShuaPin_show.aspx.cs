/*
 * Shows one record from qp_crm_LiPin, chosen by the query-string id. A missing session user stops
 * the page with a login-timeout script. Otherwise, the first load fills labels with the stored
 * name, unit price, quantity, stock, total, maker, contact person and contact details. The
 * description and contact fields go through TbToLb, and all other values are shown as stored.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.ShiChang.LiPin
{
    public class YinShuaPin_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Mingcheng;
        protected Label DanJia;
        protected Label ShuLiang;
        protected Label Zongjia;
        protected Label Kucun;
        protected Label Miaoshu;
        protected Label ChangShang;
        protected Label JieQiaRen;
        protected Label LianXi;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                string sql = "select * from qp_crm_LiPin where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(sql);
                // When no row matches, the labels stay empty; the reader is still closed below
                // whenever one was returned.
                if (dr != null && dr.Read() == true)
                {
                    Mingcheng.Text = dr["Mingcheng"].ToString();
                    DanJia.Text = dr["DanJia"].ToString();
                    ShuLiang.Text = dr["ShuLiang"].ToString();
                    Kucun.Text = dr["Kucun"].ToString();
                    // Zongjia is shown as stored and is not recalculated from DanJia and ShuLiang.
                    Zongjia.Text = dr["Zongjia"].ToString();
                    // Miaoshu and LianXi go through TbToLb; the other columns are assigned as
                    // plain strings.
                    Miaoshu.Text = List.TbToLb(dr["Miaoshu"].ToString());
                    ChangShang.Text = dr["ChangShang"].ToString();
                    JieQiaRen.Text = dr["JieQiaRen"].ToString();
                    LianXi.Text = List.TbToLb(dr["LianXi"].ToString());                    
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
    }
}
