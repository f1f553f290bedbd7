/*
 * Shows one qp_crm_GuanHuai row, chosen by the id query-string value, as labels, and offers
 * buttons to edit or delete it. Page_Load first checks Session["username"]. Without it, the page
 * writes a script alert that sends the parent window to /main_d.aspx and ends the response. On the
 * first request it passes the two buttons with their codes and Session["perstr"] to
 * List.QuanXianVis, then reads the row through a SqlDataReader and fills the labels. Both click
 * handlers reuse the same id from the query string.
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

namespace mivetia.PublicPage
{
    public partial class GuanHuai_show : System.Web.UI.Page
    {
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so nothing later in the page life cycle
                // runs for a missing session.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // Runs only on the first request, so a postback never calls List.QuanXianVis
                    // again.
                    List.QuanXianVis(UpdateData, "aaaa5d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "aaaa5e", Session["perstr"].ToString());
                    // Returning false from the client function zx() cancels the postback, so
                    // DelData_Click runs only when zx() returns true.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");
                    string sql = "select * from qp_crm_GuanHuai where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(sql);
                    // If no row matches, Read returns false and every label keeps its markup
                    // value.
                    if (dr != null && dr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        Lxr.Text = HttpUtility.HtmlEncode(dr["Lxr"].ToString());
                        Zhuti.Text = HttpUtility.HtmlEncode(dr["Zhuti"].ToString());
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                        Neirong.Text = List.TbToLb(dr["Neirong"].ToString());
                        Zhixingren.Text = HttpUtility.HtmlEncode(dr["Zhixingren"].ToString());
                        Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                        Fankui.Text = List.TbToLb(dr["Fankui"].ToString());
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                        Realname.Text = dr["Realname"].ToString();
                        SetTimes.Text = DateTime.Parse(dr["SetTimes"].ToString()).ToShortDateString();
                    }
                    // The reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuanHuai_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // The id goes through List.GetFormatStr before it is placed inside the quotes, as in
            // Page_Load.
            string strTrack= "  Delete from qp_crm_GuanHuai "
                             + " where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(strTrack);
            // Zhuti.Text still holds the subject shown on the first load, because label text
            // survives the postback in view state. The log entry therefore names the deleted
            // record.
            List.InsertLog("删除客户关怀[" + Zhuti.Text + "]", "客户关怀");
            // The window closes after the alert. No page is reloaded.
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");

        }
    }
}
