/*
 * Shows one payment record from qp_crm_FuKuanJL, chosen by the id query-string value, as read-only
 * labels, and lets a permitted user open its edit page or delete it. Page_Load checks the session
 * and sets each button's visibility from the user's permission string. It then reads the row once,
 * on the first load only. Both click handlers reuse the same id from the query string, and the
 * delete log entry takes the purchase-order title that Page_Load placed in CgName.
 */
namespace mivetia.CGGL.CaiGou {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls; using System.Data.SqlClient;

    public class FuKuanJL_show : System.Web.UI.Page {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label CgName;
        protected Label HuikuanRq;
        protected Label Qici;
        protected Label Jine;
        protected Label WbBeizhu;
        protected Label Fapiao;
        protected Label Fangshi;
        protected Label Fenlei;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e) {
            list = new ixvetro.Public.BindDrowDownList(List); 
            // Without a session user, the script sends the parent frame to the main page and
            // Response.End stops the request, so nothing below runs.
            if (Session["username"] == null) {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else {
                if (!Page.IsPostBack) {
                    // Both permission checks read Session["perstr"], so it must be set whenever
                    // username is, or ToString throws here.
                    List.QuanXianVis(UpdateData, "eeee5d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "eeee5e", Session["perstr"].ToString());
                    // The client-side zx() function decides whether the delete postback happens;
                    // returning false from it cancels the delete.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");  
                    string selectstr = "select * from qp_crm_FuKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader READER = List.GetList(selectstr);
                    // A missing id or an id with no matching row leaves every label empty rather
                    // than failing.
                    if (READER != null&&READER.Read()) {  
                       // CgName shows the Zhuti of the related qp_crm_CaiGou row, looked up by
                       // CgId, while the CgId box keeps the raw id.
                       CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", READER["CgId"].ToString());
                       CgId.Text = READER["CgId"].ToString();
                       // DateTime.Parse throws if the column is empty or not a date; the display
                       // keeps only the date part, in the server culture's short format.
                       HuikuanRq.Text = DateTime.Parse(READER["HuikuanRq"].ToString()).ToShortDateString();
                       Qici.Text = READER["Qici"].ToString();
                       Jine.Text = READER["Jine"].ToString();
                       WbBeizhu.Text = READER["WbBeizhu"].ToString();
                       // The code is mapped by chained text replacement: "1" becomes 否 (no), "2"
                       // becomes 是 (yes) and "3" becomes 无需开票 (no invoice needed). Each Replace
                       // works on the whole string, so a multi-digit value would be rewritten
                       // digit by digit.
                       Fapiao.Text = READER["Fapiao"].ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票");
                       Fenlei.Text = List.TypeCode("qp_crm_DataFile", READER["Fenlei"].ToString());
                       Fangshi.Text = List.TypeCode("qp_crm_DataFile", READER["Fangshi"].ToString());
                       Beizhu.Text = READER["Beizhu"].ToString();
                       Realname.Text = READER["Realname"].ToString();
                       NowTimes.Text = DateTime.Parse(READER["NowTimes"].ToString()).ToShortDateString();
                    }
                    // The reader is closed even when no row matched.
                    if (READER !=null) {
                        READER.Close();
                    }
                }
            } 
        }
        protected void UpdateData_Click(object sender, EventArgs e) {
            // The edit page receives the same id, passed through GetFormatStr.
            Response.Redirect("FuKuanJL_update.aspx?id="+List.GetFormatStr(Request.QueryString["id"])+"");   
        }
        protected void DelData_Click(object sender, EventArgs e) {
            // The row to delete is chosen by the id in the query string, not by any posted-back
            // value.
            string SqlUpdate = "  Delete from qp_crm_FuKuanJL  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(SqlUpdate);
            List.InsertLog("删除付款记录[" + CgName.Text + "]", "采购订单");
            // After the alert the script closes the window, so the page is not shown again.
            Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>");
        }
    }
}
