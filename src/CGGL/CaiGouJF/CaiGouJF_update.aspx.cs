/*
 * Edits one delivery record in qp_crm_CaiGouJF. On the first load it reads the row named by the id
 * query-string value into text boxes, and shows the related purchase-order title and product name
 * next to the stored ids. It also makes the title, product and date boxes read-only in the
 * browser. Button1 writes all six fields back under that id and logs the change, while Button2
 * returns to CaiGouJF.aspx without saving. The update therefore needs the id query string to still
 * be present on postback.
 */
namespace mivetia.CGGL.CaiGouJF {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls; using System.Data.SqlClient;

    public class CaiGouJF_update : System.Web.UI.Page {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CgIdName;
        protected TextBox CpName;
        protected TextBox ShijianJh;
        protected TextBox Shuliang;
        protected TextBox Jieshouren;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CgId;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e) {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user the parent frame is sent to the main page and Response.End
            // stops the request.
            if (Session["username"] == null) {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else {
                if (!Page.IsPostBack) {
                    string selectstr = "select * from qp_crm_CaiGouJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader READER = List.GetList(selectstr);
                    // If no row matches, the boxes stay empty, and saving would write those empty
                    // values under the id.
                    if (READER != null && READER.Read()) {
                      // CgIdName and CpName only display looked-up names; the update writes the
                      // ids kept in CgId and CpId instead.
                      CgIdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", READER["CgId"].ToString());
                      CgId.Text = READER["CgId"].ToString();
                      CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", READER["CpId"].ToString());
                      CpId.Text = READER["CpId"].ToString();
                      // DateTime.Parse throws on an empty or invalid date; the short-date text
                      // shown here is the same text written back on save.
                      ShijianJh.Text = DateTime.Parse(READER["ShijianJh"].ToString()).ToShortDateString();
                      Shuliang.Text = READER["Shuliang"].ToString();
                      Jieshouren.Text = READER["Jieshouren"].ToString();
                      Beizhu.Text = READER["Beizhu"].ToString();
                    } 
                    if (READER!=null) {
                        READER.Close();
                    }
                    // BindAttribute runs only on the first load, after the reader is closed.
                    BindAttribute();
                }
            }
        }
        public void BindAttribute() {
            // readonly blocks typing in the browser, but the values are still posted back, so
            // Button1_Click sees them.
            CgIdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly"); 
            ShijianJh.Attributes.Add("readonly", "readonly"); 
            // chknull() and showwait() are client-side functions; returning false from chknull
            // cancels the save postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();"; 
        }
        protected void Button1_Click(object sender, EventArgs e) {
            // Each posted field is passed through GetFormatStr before being quoted into the
            // statement. A missing or non-numeric id makes int.Parse throw before any SQL runs.
            string SqlUpdate = "Update qp_crm_CaiGouJF   Set CgId='" + List.GetFormatStr(CgId.Text) + "'" +
                               ",CpId='" + List.GetFormatStr(CpId.Text) + "'" +
                               ",ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "'" +
                               ",Shuliang='" + List.GetFormatStr(Shuliang.Text) + "'" +
                               ",Jieshouren='" + List.GetFormatStr(Jieshouren.Text) + "'" +
                               ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'" +
                               "  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(SqlUpdate);
            // The log entry is labelled with the product name shown in CpName.
            List.InsertLog("修改交付记录[" + CpName.Text + "]", "交付记录");
            // After the alert the browser goes back to the list page.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CaiGouJF.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e) {
            Response.Redirect("CaiGouJF.aspx");
        }
    }
}
