/*
 * Displays one task record from qp_crm_RenWu and offers edit and delete actions on it. The first
 * request checks the login and passes each button to QuanXianVis with its own code and the
 * session's perstr value. It then loads the row named by the query-string id into labels. Both
 * button handlers reuse that same query-string id, so the page must be opened with it for either
 * action to reach a record.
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
namespace mivetia.PublicPage
{
    public class RenWu_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label Zhuti;
        protected Label KhName;
        protected Label Lxr;
        protected Label Leixing;
        protected Label Shijian;
        protected Label CyName;
        protected Label Zhuangtai;
        protected Label Miaoshu;
        protected TextBox KhId;
        protected TextBox CyUser;

        Db List = new Db();
        BindDrowDownList list = null;//声明下拉框数据源类
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                // The client function zx runs before the postback; if it returns false, the
                // browser cancels the click and DelData_Click never runs.
                DelData.Attributes.Add("onclick", "javascript:return zx();");
                // Session["perstr"] is dereferenced with ToString, so a session that has a
                // username but no perstr fails here with a NullReferenceException.
                List.QuanXianVis(UpdateData, "bbbb1d", Session["perstr"].ToString());//修改按钮
                List.QuanXianVis(DelData, "bbbb1e", Session["perstr"].ToString());//删除按钮
                string Sql = "select * from qp_crm_RenWu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader reader = List.GetList(Sql);
                if (reader != null && reader.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", reader["KhId"].ToString());
                    KhId.Text = reader["KhId"].ToString();
                    Zhuti.Text = reader["Zhuti"].ToString();
                    Lxr.Text = reader["Lxr"].ToString();
                    Shijian.Text = reader["Shijian"].ToString();
                    // The replacement texts contain no digits, so the chained calls don't disturb
                    // each other: 1 becomes 未结束, 2 已结束 and 3 取消.
                    Zhuangtai.Text = reader["Zhuangtai"].ToString().Replace("1", "未结束").Replace("2", "已结束").Replace("3", "取消");
                    Leixing.Text = List.TypeCode("qp_crm_DataFile", reader["Leixing"].ToString());
                    Miaoshu.Text = List.TbToLb(reader["Miaoshu"].ToString());
                    CyUser.Text = reader["CyUser"].ToString();
                    CyName.Text = reader["CyName"].ToString();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("RenWu_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            // The row is deleted with no further server-side check; the page then alerts and
            // closes its own window, leaving the labels as they were.
            string Sql = "  Delete from qp_crm_RenWu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(Sql);
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Emits a call to the client function AddJwjl with the record id, so that function
            // must be defined in the page's markup.
            Response.Write("<script language=javascript>AddJwjl('" + List.GetFormatStr(Request.QueryString["id"]) + "')</script>");
        }
    }
}
