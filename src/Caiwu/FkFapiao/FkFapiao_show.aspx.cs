/*
 * Read-only view of one qp_crm_Fapiao row chosen by the id query-string value. With a valid
 * session, the first GET copies its columns into labels. CgId goes through TypeCodecrm and Leixing
 * through TypeCode on qp_crm_DataFile, and the Huikuan code becomes text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.Caiwu.FkFapiao
{
    public partial class FkFapiao_show : System.Web.UI.Page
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
                    string Tsql = "select * from qp_crm_Fapiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Tsql);
                    if (dr != null && dr.Read())
                    {
                        CgName.Text =List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        Neirong.Text = dr["Neirong"].ToString();
                        // Riqi must hold a parsable date, because an empty value from a NULL
                        // column makes DateTime.Parse throw.
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                        Jine.Text = dr["Jine"].ToString();
                        Haoma.Text = dr["Haoma"].ToString();
                        Qici.Text = dr["Qici"].ToString();
                        JingShouren.Text = dr["JingShouren"].ToString();
                        // "1" becomes 未付款 and "2" becomes 已付款. The first result holds no digit, so
                        // the second Replace cannot alter it, and any other code shows unchanged.
                        Huikuan.Text = dr["Huikuan"].ToString().Replace("1", "未付款").Replace("2", "已付款");
                        Beizhu.Text = dr["Beizhu"].ToString();

                    }
                    // The reader is closed whether or not a row was read, and a missing id leaves
                    // the labels at their markup defaults.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
    }
}
