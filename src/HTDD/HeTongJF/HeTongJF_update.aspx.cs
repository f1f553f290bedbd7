/*
 * Edits one existing delivery record in qp_crm_HeTongJF, chosen by the query string id. The first
 * request fills the form from that row and resolves the contract and product ids to display names.
 * The save button writes every editable field back and returns to the delivery list, and the
 * second button returns without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.HTDD.HeTongJF
{
    public partial class HeTongJF_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (this.Page.IsPostBack == false)
            {
                string sqlselect;
                // If no row matches the id the form is left empty, and the reader is closed
                // whichever way the read went.
                sqlselect = "select * from qp_crm_HeTongJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader sel = List.GetList(sqlselect);
                if (sel != null)
                {
                    if (sel.Read())
                    {

                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", sel["HtDd"].ToString());
                        HtDd.Text = sel["HtDd"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", sel["CpId"].ToString());
                        CpId.Text = sel["CpId"].ToString();
                        // Only the date part is shown, so saving stores the short date string in
                        // place of any time part.
                        ShijianJh.Text = DateTime.Parse(sel["ShijianJh"].ToString()).ToShortDateString();
                        Shuliang.Text = sel["Shuliang"].ToString();
                        Jieshouren.Text = sel["Jieshouren"].ToString();
                        Beizhu.Text = sel["Beizhu"].ToString();
                    }
                }
                if (sel != null)
                {
                    sel.Close();
                }
                // Web control attributes persist in view state, so they are set only on the first
                // request.
                BindAttribute();
            }
        }

        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sqladd;
            // The ids are written from the HtDd and CpId boxes, not from the read-only name boxes,
            // so the names serve only for display and the log entry. A non-numeric query string id
            // makes int.Parse throw before any update runs.
            sqladd = "Update qp_crm_HeTongJF   Set HtDd='" + List.GetFormatStr(HtDd.Text) + "',CpId='" + List.GetFormatStr(CpId.Text) + "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Jieshouren='" + List.GetFormatStr(Jieshouren.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sqladd);
            List.InsertLog("修改交付记录[" + CpName.Text + "]", "交付记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTongJF.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without writing anything, since this handler never touches the form fields.
            Response.Redirect("HeTongJF.aspx");
        }


    }
}
