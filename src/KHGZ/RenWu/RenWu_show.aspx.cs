/*
 * Shows one qp_crm_RenWu record, but only if it belongs to the logged-in user. On first load the
 * update and delete buttons are passed through QuanXianVis with the session permission string. The
 * labels are then filled, with the Zhuangtai digit mapped to a word. UpdateData redirects to the
 * edit page with the same id. DelData deletes with the same id-and-owner condition, then sends the
 * browser back to RenWu.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KHGZ.RenWu
{
    public partial class RenWu_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 公用部分
            list = new ixvetro.Public.BindDrowDownList(List);

            string strSql;
            SqlDataReader sdr;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // zx returning false cancels the delete postback.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");


                    // Session["perstr"] must be set here; only username is checked above, and
                    // ToString on a missing entry throws NullReferenceException.
                    List.QuanXianVis(UpdateData, "bbbb1d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "bbbb1e", Session["perstr"].ToString());
                    #region 显示数据

                    // The username condition means another user's id returns no row, and the
                    // labels stay empty.
                    strSql = "select * from qp_crm_RenWu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
                    sdr = List.GetList(strSql);
                    if (sdr != null && sdr.Read())
                    {

                        KhName.Text = List.TypeCode("qp_crm_Customer", sdr["KhId"].ToString());
                        KhId.Text = sdr["KhId"].ToString();
                        Zhuti.Text= sdr["Zhuti"].ToString();
                        Lxr.Text = sdr["Lxr"].ToString(); 
                        Shijian.Text= sdr["Shijian"].ToString();
                        // Replacements run on every digit in the value, in the order 1, 2, 3; the
                        // inserted words contain no digits.
                        Zhuangtai.Text = sdr["Zhuangtai"].ToString().Replace("1", "未结束").Replace("2", "已结束").Replace("3", "取消");
                        Leixing.Text= List.TypeCode("qp_crm_DataFile", sdr["Leixing"].ToString());
                       
                        Miaoshu.Text = List.TbToLb(sdr["Miaoshu"].ToString());

                        CyUser.Text = sdr["CyUser"].ToString();
                        CyName.Text = sdr["CyName"].ToString();

                    }

                    if (sdr != null)
                    {
                        sdr.Close();
                    }
                    #endregion
                }
            }
            #endregion
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The id passes through GetFormatStr before being placed in the redirect URL.
            Response.Redirect("RenWu_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string strSql;
            // The username condition is repeated, so a non-owned id deletes nothing, yet the
            // success alert below still shows.
            strSql = "  Delete from qp_crm_RenWu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            List.ExeSql(strSql);
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='RenWu.aspx'</script>");

        }
    }
}
