/*
 * Adds one detail line (product, quantity, note) to the inbound record whose id is the keyid query
 * value, then logs and closes the popup. Page_Load only checks the session and, on first load,
 * makes the product name box read-only and hooks the client check onto the button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.RuKu
{
    public partial class RuKuMx_add : System.Web.UI.Page
    {
        Db List = new Db();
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
                    BindAttribute();
                }
            }
        }
        public void BindAttribute()
        {
            // Read-only in the browser only. The insert stores CpId, not this name, which is used
            // just for the log text.
            CpName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        /// <summary>
        /// Runs only if the client chknull check returned true.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql;
            // Reads keyid, not id, from the query string as the parent record.
            sql = "insert into qp_crm_RuKuMx (Keyid,CpId,ShuLiang,Beizhu) values ('" + List.GetFormatStr(Request.QueryString["keyid"]) + "','" + List.GetFormatStr(this.CpId.Text) + "','" + List.GetFormatStr(ShuLiang.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql);

            List.InsertLog("新增入库明细[" + this.CpName.Text + "]", "采购入库");
            // No id is returned; the popup closes after the alert.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
