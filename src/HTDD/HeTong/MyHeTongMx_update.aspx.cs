/*
 * Edits the qp_crm_DingDanMx row named by the id query value. The first load copies the row into
 * the controls, showing HtDd and CpId as names looked up in qp_crm_HeTong and qp_crm_ChangPin.
 * Button1 writes the edits back, logs with the product name, and closes the window. The session
 * check and first-load branch form a single if/else-if chain.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.HTDD.HeTong
{
    public partial class MyHeTongMx_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                // Without a session user, an alert moves the parent window to /main_d.aspx and
                // Response.End stops the request.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                string Sql = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                // A null reader or no matching row leaves the controls empty, but BindAttribute
                // still runs.
                if (dr != null && dr.Read())
                {
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                    // CpName shows Mingcheng for the product. CpId and CpIdS both hold the raw id,
                    // and only CpId is written back.
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                    CpId.Text = dr["CpId"].ToString();
                    CpIdS.Text  = dr["CpId"].ToString();
                    // An empty ShijianJh yields "" and DateTime.Parse throws a FormatException.
                    ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                    Danjia.Text = dr["Danjia"].ToString();
                    Shuliang.Text = dr["Shuliang"].ToString();
                    Zhekou.Text = dr["Zhekou"].ToString();
                    Zongjia.Text = dr["Zongjia"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                    // The stored JfJL must match one of the list's items to be selected.
                    JfJL.SelectedValue = dr["JfJL"].ToString();
                }
                if (dr != null) { dr.Close(); }
                BindAttribute();
            }
        }
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            // If chknull returns false, the browser cancels the postback and Button1_Click does
            // not run.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Zongjia is saved as typed; nothing here derives it from Danjia, Shuliang or Zhekou.
            // HtDd is not updated. int.Parse throws on a missing or non-numeric id before ExeSql
            // runs.
            string sql = "Update qp_crm_DingDanMx   Set JfJL='" + JfJL.SelectedValue + "',CpId='" + List.GetFormatStr(CpId.Text) + "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "',Danjia='" + List.GetFormatStr(Danjia.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Zhekou='" + List.GetFormatStr(Zhekou.Text) + "',Zongjia='" + List.GetFormatStr(Zongjia.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // The log text uses the product name shown in CpName.
            List.InsertLog("修改交付计划[" + CpName.Text + "]", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
