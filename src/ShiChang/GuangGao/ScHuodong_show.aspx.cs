/*
 * Shows one qp_crm_GuangGao record, chosen by the id query value, as read-only labels on the first
 * request after a session check. Multi-line text fields pass through TbToLb, and the LeiXing id is
 * resolved through TypeCode. When no row matches, the labels keep their markup defaults and no
 * message is shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.ShiChang.GuangGao
{
    public class ScHuodong_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Zhuti;
        protected Label Meiti;
        protected Label LeiXing;
        protected Label ShiJianbiao;
        protected Label Neirong;
        protected Label Feiyong;
        protected Label Daili;
        protected Label Jieqiaren;
        protected Label Lianxi;
        protected Label Beizhu;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                // With no session user name, the page alerts and redirects the parent window, and
                // Response.End halts the request.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); 
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    string sqlStr;
                   

                    // The lookup filters on id alone, with no owner or deletion condition.
                    sqlStr = "select * from qp_crm_GuangGao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader DReader = List.GetList(sqlStr);
                    if (DReader != null && DReader.Read())
                    {
                        Zhuti.Text = DReader["Zhuti"].ToString();
                        LeiXing.Text = List.TypeCode("qp_crm_DataFile", DReader["LeiXing"].ToString());
                        Meiti.Text = DReader["Meiti"].ToString();
                        ShiJianbiao.Text = List.TbToLb(DReader["ShiJianbiao"].ToString());
                        Neirong.Text = List.TbToLb(DReader["Neirong"].ToString());
                        Feiyong.Text = DReader["Feiyong"].ToString();
                        Daili.Text = DReader["Daili"].ToString();
                        Jieqiaren.Text = DReader["Jieqiaren"].ToString();
                        Lianxi.Text = List.TbToLb(DReader["Lianxi"].ToString());
                        Beizhu.Text = List.TbToLb(DReader["Beizhu"].ToString());
                    }
                    // The reader is closed whether or not a row was read, because it stays open
                    // after the if.
                    if (DReader != null)
                    {
                        DReader.Close();
                    }
                }
            }
        }
    }
}
