/*
 * Displays one customer-care record from qp_crm_GuanHuai, chosen by the id query-string value,
 * with no editing. After the session check, first load reads the row once and fills the labels.
 * Customer and type ids go through TypeCode, short free-text fields are HTML-encoded, long text
 * fields go through TbToLb, and timestamps are cut to short dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
  
using ixvetro.Public;


namespace mivetia.PublicPage
{
    public class GuanHuai_show1 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected Label Zhuti;
        protected Label Shijian;
        protected Label Lxr;
        protected Label Neirong;
        protected Label Zhixingren;
        protected Label Leixing;
        protected Label Fankui;
        protected Label Beizhu;
        protected Label Realname;
        protected Label SetTimes;
        protected TextBox KhId;

        private Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here stops any further page processing for a timed-out
                // session.
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {

                    string sql = "select * from qp_crm_GuanHuai where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    // If no row matches, every label keeps its markup default.
                    if (dr != null && dr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text=dr["KhId"].ToString();
                        // HtmlEncode makes contact, subject and executor text show literally
                        // instead of being read as markup.
                        Lxr.Text=HttpUtility.HtmlEncode(dr["Lxr"].ToString());
                        Zhuti.Text = HttpUtility.HtmlEncode(dr["Zhuti"].ToString());
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                        Neirong.Text = List.TbToLb(dr["Neirong"].ToString());
                        Zhixingren.Text=HttpUtility.HtmlEncode(dr["Zhixingren"].ToString());
                        Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                        Fankui.Text = List.TbToLb(dr["Fankui"].ToString());
                        Beizhu.Text =List.TbToLb(dr["Beizhu"].ToString());
                        Realname.Text = dr["Realname"].ToString();
                        // DateTime.Parse uses the current culture, so a stored value it cannot
                        // read throws here.
                        SetTimes.Text = DateTime.Parse(dr["SetTimes"].ToString()).ToShortDateString();

                    }
                    if (dr != null)
                        dr.Close();
                }
            }
        }
    }
}
