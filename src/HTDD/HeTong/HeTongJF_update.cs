/*
 * Edits one qp_crm_HeTongJF record named by the id query-string value. On first request Page_Load
 * copies the record into the text boxes. It resolves display names for HtDd and CpId through
 * List.TypeCodecrm while keeping the raw ids in the HtDd and CpId boxes. BindAttribute then makes
 * the name and date boxes read-only and ties Button1 to a client-side chknull() check.
 * Button1_Click writes the boxes back with an UPDATE, logs the change and closes the window by
 * script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.HTDD.HeTong
{ 
	public class HeTongJF_update:System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label HtDdName;
        protected System.Web.UI.WebControls.TextBox CpName;
        protected System.Web.UI.WebControls.TextBox ShijianJh;
        protected System.Web.UI.WebControls.TextBox Shuliang;
        protected System.Web.UI.WebControls.TextBox Jieshouren;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox HtDd;
        protected System.Web.UI.WebControls.TextBox CpId;

		ixvetro.Public.Db List=new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                // Without a session username, a script alert sends the parent window to
                // main_d.aspx. The response is then ended before any record is read.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            if (!this.IsPostBack)
            {
                string sql = "select * from qp_crm_HeTongJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                System.Data.SqlClient.SqlDataReader dr = List.GetList(sql);
                // If the reader is null or no row matches, the boxes stay empty, but BindAttribute
                // still runs.
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        // The stored date must parse, or DateTime.Parse throws. It is shown as a
                        // short date in the server's current culture.
                        ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        Jieshouren.Text = dr["Jieshouren"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }

                BindAttribute();
            }
        }
        public void BindAttribute()
        {
            // These use the HTML readonly attribute rather than the ReadOnly property. The browser
            // still posts the values back, so Button1_Click reads whatever the client-side picker
            // put there.
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            // Returning false from chknull() cancels the submit, so Button1_Click only runs when
            // the client check passes.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // HtDd is not part of the update, so only the product, date, quantity, receiver and
            // note change. int.Parse throws on a missing or non-numeric id, in which case the
            // statement is never executed.
            string sql = "Update qp_crm_HeTongJF   Set CpId='" + List.GetFormatStr(CpId.Text) +
                         "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) +
                         "',Shuliang='" + List.GetFormatStr(Shuliang.Text) +
                         "',Jieshouren='" + List.GetFormatStr(Jieshouren.Text) +
                         "',Beizhu='" + List.GetFormatStr(Beizhu.Text) +
                         "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // The log text uses the product name from the read-only box, which was posted back
            // with the form.
            List.InsertLog("修改交付记录[" + CpName.Text + "]", "交付记录");
            // The alert runs before the window closes, once the update and log calls have
            // returned.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
