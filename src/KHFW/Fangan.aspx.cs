/*
 * Edits one stored set of checkbox values. The first load reads the first row of qp_crm_Fangan and
 * ticks the matching items in Content. Save writes the ticked values back, logs the action and
 * reloads the page. Both the list and the Save button are shown or hidden by the session
 * permission string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.KHFW
{
    public partial class Fangan : System.Web.UI.Page
    {
        private Db List = new Db();
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!(Page.IsPostBack))
            {
                //绑定权限
                List.QuanXianVis(Content, "dddd5", Session["perstr"].ToString());
                // Both controls use the same permission code against Session["perstr"]. That key
                // is read without a null check, so it must exist once the login check has passed.
                List.QuanXianVis(Button1, "dddd5", Session["perstr"].ToString());
                string strVis = "select * from qp_crm_Fangan";
                SqlDataReader Visdr = List.GetList(strVis);
                if (Visdr != null)
                    if (Visdr.Read())
                    {
                        // Only the first row is read. The stored text is wrapped in commas before
                        // SetChecked receives it; for example, a stored "a,b" is passed as
                        // ",a,b,".
                        List.SetChecked(Content, "," + Visdr["content"].ToString() + ",");
                    }
                if (Visdr != null)
                {
                    Visdr.Close();
                }

            }
        }
        #endregion
        #region 点击保存
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The Update has no WHERE clause, so every row in qp_crm_Fangan receives the same
            // Content value.
            string str = "Update qp_crm_Fangan  Set Content='" + List.GetChecked(Content) + "'";
            List.ExeSql(str);
            //保存操作数据
            List.InsertLog("设置客服数据显示方案", "销售平台");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Fangan.aspx'</script>");
        }
        #endregion
    }
}
