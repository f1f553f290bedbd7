/*
 * Shows one qp_crm_HeTongJF record read-only. On first load it reads the row named by the id query
 * value and displays contract and product names looked up through TypeCodecrm. It keeps the raw
 * HtDd and CpId in text boxes and fills the other labels.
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

namespace mivetia.HTDD.HeTongJF
{
    public class HeTongJF_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label CpName;
        protected Label ShijianJh;
        protected Label Shuliang;
        protected Label Jieshouren;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox HtDd;
        protected TextBox CpId;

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
                sql = "select * from qp_crm_HeTongJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sql);
                // With no matching row the labels stay at their defaults; the reader is closed
                // whenever one was returned.
                if (dr != null && dr.Read())
                {
                    // HtDdName shows the TypeCodecrm result for column Zhuti of qp_crm_HeTong
                    // keyed by HtDd; CpName does the same with Mingcheng of qp_crm_ChangPin.
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString()).ToString();
                    HtDd.Text = dr["HtDd"].ToString();
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString()).ToString();
                    CpId.Text = dr["CpId"].ToString();
                    // Both dates go through DateTime.Parse in the server culture and throw on null
                    // or non-date values; only the date part is shown.
                    ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                    // These four fields are HTML-encoded, so text like <b> appears literally in
                    // the label instead of acting as markup.
                    Shuliang.Text = HttpUtility.HtmlEncode(dr["Shuliang"].ToString());
                    Jieshouren.Text = HttpUtility.HtmlEncode(dr["Jieshouren"].ToString());
                    Beizhu.Text = HttpUtility.HtmlEncode(dr["Beizhu"].ToString());
                    Realname.Text = HttpUtility.HtmlEncode(dr["Realname"].ToString());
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
