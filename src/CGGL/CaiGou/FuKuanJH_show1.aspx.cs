/*
 * Shows one payment plan row from qp_crm_FuKuanJH, picked by the id query string, in read-only
 * labels on first load, once a session user is confirmed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ixvetro.Public;
using System.Data.SqlClient;
namespace mivetia.CGGL.CaiGou
{
    public class FuKuanJH_show1 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label CgName;
        protected Label HuikuanRq;
        protected Label Qici;
        protected Label Jine;
        protected Label WbBeizhu;
        protected Label Huikuan;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no username in the session, the page writes a script that alerts a login
            // timeout and sends the parent window to /main_d.aspx. Response.End then stops the
            // page, so no query runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    string sql = "select * from qp_crm_FuKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        // CgName shows the Zhuti of the linked qp_crm_CaiGou row, looked up
                        // through TypeCodecrm with the stored CgId. The raw CgId also goes into
                        // the CgId text box.
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.Text = dr["Qici"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        WbBeizhu.Text = dr["WbBeizhu"].ToString();
                        // Huikuan holds a status code that chained Replace calls turn into text.
                        // For example "2" becomes 已付 and "4" becomes 意外终止.
                        Huikuan.Text = dr["Huikuan"].ToString().Replace("1", "未付").Replace("2","已付").Replace("3","不提醒").Replace("4","意外终止");
                        Beizhu.Text = dr["Beizhu"].ToString();
                        Realname.Text = dr["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                    }
                    // The reader is closed whether or not a row was read. An id that matches
                    // nothing leaves every label empty.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
    }
}
