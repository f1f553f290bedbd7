/*
 * Shows one expense record from qp_crm_FeiYong, chosen by the id query parameter, and lets the
 * viewer approve or reject it. Page_Load fills read-only labels on the first request only, and
 * hides both action buttons unless the stored status is "1". The two click handlers rewrite the
 * status, stamp the session user as approver and send the browser back to the list page. All
 * database work goes through the single Db instance held in List.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.Caiwu.BaoXiao
{
    public partial class BaoXiao_show : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built from List, so the binding helper and the direct queries go through the same Db
            // object.
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing username in session means no logged-in user: the script alerts a login
            // timeout and sends the parent frame to the main page, and Response.End stops the
            // request so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // The id is quoted as a string literal after passing through GetFormatStr; if no
                // row matches, Read returns false and the labels keep their markup defaults.
                string strsql = "select * from qp_crm_FeiYong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    // Shijian must parse as a date; a null or unparsable value throws here.
                    Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                    KhId.Text = dr["KhId"].ToString();
                    jine.Text = dr["jine"].ToString();
                    Realname.Text = dr["Realname"].ToString();
                    Username.Text = dr["Username"].ToString();
                    Piaoshu.Text = dr["Piaoshu"].ToString();
                    Leibie.Text = List.TypeCode("qp_crm_DataFile", dr["Leibie"].ToString());
                    Yongtu.Text = dr["Yongtu"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                    // Status codes map to text: "1" is pending approval, "2" approved and "3"
                    // rejected, and any other value is shown unchanged; for example "2" becomes
                    // 通过审批.
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待审批").Replace("2", "通过审批").Replace("3", "拒绝审批");
                    // The approve and reject buttons are rendered only while the record is still
                    // pending.
                    if (dr["Zhuangtai"].ToString() != "1")
                    {
                        Button1.Visible = false;
                        Button4.Visible = false;
                    }
                    SpRealname.Text = dr["SpRealname"].ToString();
                }
                // Closes the reader whether or not a row was read.
                if (dr != null) dr.Close();
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
           // Sets status "2" and records the approver's username and real name from session;
           // int.Parse throws on a missing or non-numeric id, so in that case no update runs.
           string strsql = "Update qp_crm_FeiYong   Set Zhuangtai='2',SpUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "',SpRealname='" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strsql);
            // After the alert, the window returns to BaoXiao.aspx with Zhuangtai=0.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoXiao.aspx?Zhuangtai=0'</script>");
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            // Identical to the approve handler except that it writes status "3".
            string strsql = "Update qp_crm_FeiYong   Set Zhuangtai='3',SpUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "',SpRealname='" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strsql);
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoXiao.aspx?Zhuangtai=0'</script>");
        }
    }
}
