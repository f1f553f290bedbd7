/*
 * Shows one qp_crm_BaoShun record, chosen by the id query-string value, as read-only text. On the
 * first load of a logged-in session it reads the row through Db and fills the page controls,
 * looking up the product name and the warehouse by their ids. A session without a username gets an
 * alert script that sends the parent window to the main page instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml.Xsl;
using ixvetro.Public;
namespace mivetia.KCGL.BaoShun
{
    public partial class BaoShun_show : System.Web.UI.Page
    {
        Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here keeps any page output from following the script.
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    string strsql = "select * from qp_crm_BaoShun " + " where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader DR = List.GetList(strsql);
                    // When no row matches, every control keeps its markup default.
                    if (DR != null && DR.Read())
                    {
                        CpId.Text = DR["CpId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", DR["CpId"].ToString());
                        Shuliang.Text = DR["Shuliang"].ToString();
                        Shuliangs.Text = DR["Shuliang"].ToString();
                        // The date is reparsed and shown in the server culture's short date form.
                        Riqi.Text = DateTime.Parse(DR["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", DR["CkId"].ToString());
                        Beizhu.Text = DR["Beizhu"].ToString();
                        // Status code 1 is shown as normal and 2 as cancelled.
                        Zhuangtai.Text = DR["Zhuangtai"].ToString().Replace("1", "正常").Replace("2", "撤消");
                    }
                    // The reader is closed whether or not a row was read.
                    if (DR != null) DR.Close();
                }
            }
        }



    }
}
