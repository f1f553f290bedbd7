/*
 * Edits one qp_crm_FuKuanJH row, chosen by the id query-string value. On the first GET, the row's
 * columns are copied into the form controls and the client-side hooks are attached. On submit,
 * Button1_Click writes every control back over the same row, adds a log entry and closes the
 * window. Every request first checks Session["username"] and stops with a timeout alert if it is
 * missing.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.CaiGou
{
    public partial class FuKuanJH_update : System.Web.UI.Page
    {
        
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // Response.End stops the page here, so nothing below runs for an expired session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                if (!Page.IsPostBack)
                {

                    string Sql = "select * from qp_crm_FuKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                    SqlDataReader srd = List.GetList(Sql);

                    if (srd != null && srd.Read())
                    {
                        // CgName only shows the text TypeCodecrm returns for the CgId. The raw
                        // CgId goes into the CgId box, and the update writes back that box, not
                        // CgName.
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", srd["CgId"].ToString());
                        CgId.Text = srd["CgId"].ToString();

                        HuikuanRq.Text =Convert.ToDateTime( srd["HuikuanRq"]).ToShortDateString();
                        Qici.SelectedValue = srd["Qici"].ToString();
                        Jine.Text = srd["Jine"].ToString();
                        WbBeizhu.Text = srd["WbBeizhu"].ToString();
                        Huikuan.SelectedValue = srd["Huikuan"].ToString();
                        Beizhu.Text = srd["Beizhu"].ToString();
                    }

                    if (srd != null)
                    {
                        srd.Close();
                    }
                    
                    BindAttribute();
                }
            }



        }


        //绑定属性
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");

            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

 

        protected void Button1_Click(object sender, EventArgs e)
        {

            // The id in the where clause goes through int.Parse, so a missing or non-numeric id
            // throws before ExeSql and nothing is updated. The values saved are the controls as
            // posted, not the ones first loaded.
            string Sql = "Update qp_crm_FuKuanJH   Set CgId='" + List.GetFormatStr(CgId.Text)
+ "',HuikuanRq='" + List.GetFormatStr(HuikuanRq.Text) + "',Qici='" + List.GetFormatStr(Qici.SelectedValue) + "',Jine='" + List.GetFormatStr(Jine.Text) + "',WbBeizhu='" + List.GetFormatStr(WbBeizhu.Text) + "',Huikuan='" + List.GetFormatStr(Huikuan.SelectedValue) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(Sql);
            List.InsertLog("修改回款计划", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

    }
}
