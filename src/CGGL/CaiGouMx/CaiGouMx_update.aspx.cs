/*
 * Edits one row of qp_crm_CaiGouMx, chosen by the id query value. On the first GET it reads that
 * row and shows the order and product names, found through TypeCodecrm lookups, next to their raw
 * ids. It also fills the price, quantity, discount, total, note and radio list. Button1_Click
 * writes every box back to the same row with one UPDATE, logs it and returns the browser to
 * CaiGouMX.aspx. The id must be in the query string on both requests, because the save reads it
 * again instead of keeping it in the page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.CGGL.CaiGouMx
{
    public class CaiGouMx_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CgName;
        protected TextBox CpName;
        protected TextBox ShijianJh;
        protected RadioButtonList JfJL;
        protected TextBox Danjia;
        protected TextBox Shuliang;
        protected TextBox Zhekou;
        protected TextBox Zongjia;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CgId;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        
        protected void Page_Load(object sender, EventArgs e)
        {
              list = new ixvetro.Public.BindDrowDownList(List);
              if (Session["username"] == null)
              {

                  Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                  Response.End();
              }
              else
              {
                  if (!this.IsPostBack)
                  {
                      BindAttribute();
                      // Reading and filling happen only when the request is not a postback, so the
                      // values a user edited are not overwritten by the stored row before
                      // Button1_Click reads them.
                      string presql = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                      SqlDataReader rs = List.GetList(presql);
                      // When no row matches the id, the boxes stay empty and the page still
                      // renders.
                      if (rs != null && rs.Read())
                      {
                          CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", rs["CgId"].ToString());
                          CgId.Text = rs["CgId"].ToString();
                          CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", rs["CpId"].ToString());
                          CpId.Text = rs["CpId"].ToString();
                          // DateTime.Parse throws on an empty or unparseable ShijianJh value; the
                          // stored date is shown without its time part.
                          ShijianJh.Text = System.DateTime.Parse(rs["ShijianJh"].ToString()).ToShortDateString();

                          Danjia.Text = rs["Danjia"].ToString();
                          Shuliang.Text = rs["Shuliang"].ToString();
                          Zhekou.Text = rs["Zhekou"].ToString();
                          Zongjia.Text = rs["Zongjia"].ToString();
                          Beizhu.Text = rs["Beizhu"].ToString();
                          // SelectedValue throws if the stored JfJL value is not one of the radio
                          // list's items.
                          JfJL.SelectedValue = rs["JfJL"].ToString();
                      }
                      // The reader is closed whether or not a row was read.
                      if (rs != null)
                      {
                          rs.Close();
                      }      
                  }
              }
        }
        /// <summary>  
        /// 绑定页面属性
        /// </summary>  
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");

            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string presql;
            // Unlike Page_Load, this step runs the id through int.Parse, so a non-numeric id
            // throws FormatException before any SQL runs. Zongjia is saved as typed; it is not
            // recomputed from Danjia, Shuliang and Zhekou.
            presql = "Update qp_crm_CaiGouMx   Set JfJL='" + List.GetFormatStr(JfJL.SelectedValue) + "',CgId='" + List.GetFormatStr(CgId.Text) + "',CpId='" + List.GetFormatStr(CpId.Text) + "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "',Danjia='" + List.GetFormatStr(Danjia.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Zhekou='" + List.GetFormatStr(Zhekou.Text) + "',Zongjia='" + List.GetFormatStr(Zongjia.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(presql);
           
            List.InsertLog("修改交付计划[" + CpName.Text + "]", "采购订单");
            
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CaiGouMX.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMX.aspx");
        }
    }
}
