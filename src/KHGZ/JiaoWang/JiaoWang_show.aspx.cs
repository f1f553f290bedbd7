/*
 * Shows one qp_crm_JiaoWang record as read-only labels, picked by the id query-string value, after
 * checking the login session. Customer and type ids are resolved to names through TypeCode,
 * free-text columns are HTML-encoded and Miaoshu is converted by TbToLb. The raw customer id is
 * also kept in the KhId text box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.KHGZ.JiaoWang
{
    public partial class JiaoWang_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Loaded only on the first request; on postbacks the labels keep their values
                // through view state.
                if (!Page.IsPostBack)
                {
                    string strsql = "select * from qp_crm_JiaoWang where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(strsql);
                    if (dr != null && dr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();

                        Lxr.Text = HttpUtility.HtmlEncode(dr["Lxr"].ToString());
                        Zhuti.Text = HttpUtility.HtmlEncode(dr["Zhuti"].ToString());
                        // The stored date is reparsed and shown in the server culture's short date
                        // form, which drops the time.
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                        Miaoshu.Text = List.TbToLb(dr["Miaoshu"].ToString());
                       
                        Leixing.Text = HttpUtility.HtmlEncode(List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString()));
                        CyUser.Text = HttpUtility.HtmlEncode(dr["CyUser"].ToString());
                        CyName.Text = HttpUtility.HtmlEncode(dr["CyName"].ToString());
                        Realname.Text = HttpUtility.HtmlEncode(dr["Realname"].ToString());
                        NowTimes.Text = DateTime.Parse(dr["SetTimes"].ToString()).ToShortDateString();


                    }
                    // Closed whether or not a row matched.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }

    }
}
