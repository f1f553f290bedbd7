/*
 * Shows one qp_crm_Jishiben record, chosen by the id query string, as labels once the session
 * login check passes. The record is read only on the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public partial class Jsb_show1 : System.Web.UI.Page
    {
        
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);


            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (this.Page.IsPostBack == false)
            {
                // The id text goes through List.GetFormatStr before it is placed inside the quoted
                // literal.
                string sql = "select * from qp_crm_Jishiben where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader PstrList = List.GetList(sql);
                if (PstrList != null && PstrList.Read())
                {
                    // The customer name is looked up from KhId through List.TypeCode, while the
                    // raw KhId goes into a text box. Both date columns must parse with
                    // DateTime.Parse and are cut down to short date text.
                    KhName.Text = List.TypeCode("qp_crm_Customer", PstrList["KhId"].ToString());
                    KhId.Text = PstrList["KhId"].ToString();
                    Shijian.Text = DateTime.Parse(PstrList["Shijian"].ToString()).ToShortDateString();
                    Neirong.Text = List.TbToLb(PstrList["Neirong"].ToString());
                    Realname.Text = PstrList["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(PstrList["NowTimes"].ToString()).ToShortDateString();

                }
                // The reader is closed whether or not a row was found.
                if (PstrList != null)
                {
                    PstrList.Close();
                }
            }
        }
    }
}
