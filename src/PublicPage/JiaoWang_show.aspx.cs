/*
 * Shows one row of qp_crm_JiaoWang, picked by the id query-string value, and offers update and
 * delete buttons. After the session check, the first request passes each button, a code and the
 * session's perstr string to QuanXianVis. It then fills the labels and two text boxes from the
 * row. Update redirects to JiaoWang_update.aspx with the same id. Delete removes the row, writes a
 * log entry and closes the window.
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
    public class JiaoWang_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label KhName;
        protected Label Zhuti;
        protected Label Shijian;
        protected Label Leixing;
        protected Label Lxr;
        protected Label Miaoshu;
        protected Label CyName;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox KhId;
        protected TextBox CyUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {  
                    // This assumes the session holds perstr whenever it holds username, because
                    // ToString is called on it directly.
                    List.QuanXianVis(UpdateData, "bbbb2d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "bbbb2e", Session["perstr"].ToString());
                     // zx is a client script, and a false return from it cancels the delete
                     // postback.
                     DelData.Attributes.Add("onclick", "javascript:return zx();");
                    string sql = "";
                    SqlDataReader dr;
                    sql = "select * from qp_crm_JiaoWang where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    dr = List.GetList(sql);
                    if (dr!=null)
                    {
                        if (dr.Read())
                        {
                            // KhName shows what TypeCode returns for the customer id, while the
                            // KhId text box keeps the raw id.
                            KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                            KhId.Text = dr["KhId"].ToString();
                            Lxr.Text = dr["Lxr"].ToString();
                            Zhuti.Text = dr["Zhuti"].ToString(); 
                            Shijian.Text =  System.DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                            // Miaoshu goes through TbToLb before display, unlike the other text
                            // columns.
                            Miaoshu.Text = List.TbToLb(dr["Miaoshu"].ToString());
                            Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                            CyUser.Text = dr["CyUser"].ToString();
                            CyName.Text = dr["CyName"].ToString();
                            Realname.Text = dr["Realname"].ToString();
                            // The label NowTimes shows the SetTimes column as a short date.
                            NowTimes.Text = System.DateTime.Parse(dr["SetTimes"].ToString()).ToShortDateString();
                        }
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    
                }
            }
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The id comes from the query string again, not from the loaded record.
            Response.Redirect("JiaoWang_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            string sql = "";
            // The key comes from the query string, so the delete targets the same id that the page
            // was opened with.
            sql = "  Delete from qp_crm_JiaoWang  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // Zhuti.Text still holds the subject set on the first load, because view state carries
            // it back on postback. This is how the log names the deleted record.
            List.InsertLog("删除交往记录[" + Zhuti.Text + "]", "交往记录");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }

        private ixvetro.Public.Db List = new ixvetro.Public.Db();  
    }
}
