/*
 * Shows one record from qp_crm_JiHui, chosen by the id query-string value, as read-only labels for
 * the user in the session. Page_Load checks the session, then on the first request reads the row
 * through the shared Db instance and copies each column into a label, turning code columns into
 * text with List.TypeCode.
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
using Microsoft.Practices.EnterpriseLibrary.Data;
using FredCK.FCKeditorV2;

namespace mivetia.KHGZ.JiHui
{
    public partial class JiHui_show : System.Web.UI.Page
    {

        #region 实例
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        BindDrowDownList list = null;
        #endregion

        #region 页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);

            // With no username in the session, the script sends the browser back to the top-level
            // login page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the response, so no data is read for an expired session.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {

                    // The subquery keeps only records whose customer is not deleted and belongs to
                    // the session user, so an id owned by someone else returns no row and every
                    // label stays blank.
                    string drSql = "select * from qp_crm_JiHui where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'" +
                        " and KhId in (select id from qp_crm_Customer where IfDel=0 and Username=@user)";
                    SqlDataReader drData = List.GetList(drSql, "@user", Convert.ToString(Session["username"]));
                    if (drData != null && drData.Read())
                    {

                        KhName.Text = List.TypeCode("qp_crm_Customer", drData["KhId"].ToString());
                        KhId.Text = drData["KhId"].ToString();
                        // DateTime.Parse throws on an empty or null date column.
                        Shijian.Text = DateTime.Parse(drData["Shijian"].ToString()).ToShortDateString();
                        Zhuti.Text = drData["Zhuti"].ToString();
                        Laiyuan.Text = List.TypeCode("qp_crm_DataFile", drData["Laiyuan"].ToString());
                        Tigongren.Text = drData["Tigongren"].ToString();
                        Xuqiu.Text = drData["Xuqiu"].ToString();
                        QdRiqi.Text = DateTime.Parse(drData["QdRiqi"].ToString()).ToShortDateString();
                        Jine.Text = drData["Jine"].ToString();
                        Jieduan.Text = List.TypeCode("qp_crm_DataFile", drData["Jieduan"].ToString());
                        Keneng.Text = drData["Keneng"].ToString();
                        // Maps the status digit to its label, for example "3" becomes "失败".
                        Zhuangtai.Text = drData["Zhuangtai"].ToString().Replace("1", "跟踪").Replace("2", "成功").Replace("3", "失败").Replace("4", "搁置").Replace("5", "失效");
                        Beizhu.Text = drData["Beizhu"].ToString();
                        // Keeps the raw stage code, while Jieduan shows its looked-up text.
                        JieduanId.Text = drData["Jieduan"].ToString();
                        Realname.Text = drData["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(drData["NowTimes"].ToString()).ToShortDateString();
                    }
                    // The reader is closed even when no row was read.
                    if (drData != null)
                    {
                        drData.Close();
                    }
                }

            }
        }
        #endregion

    }
}
