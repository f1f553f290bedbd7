/*
 * Adds one delivery record to qp_crm_CaiGouJF for a logged-in user. Page_Load turns away requests
 * that have no session user. On the first GET it only marks the picker boxes read-only and wires
 * the buttons' client checks. Button1_Click then builds one INSERT from the session user, today's
 * date and the posted boxes, runs it, writes a log entry and sends the browser back to
 * CaiGouJF.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.CGGL.CaiGouJF
{
    public class CaiGouJF_add : System.Web.UI.Page
    {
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
 
        protected void Page_Load(object sender, EventArgs e)
        {
              list = new ixvetro.Public.BindDrowDownList(List);
              if (Session["username"] == null)
              {

                  // Response.End stops the request here, so no button handler runs for a request
                  // without a session user.
                  Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                  Response.End();
              }
              else
              {
                  if (!this.IsPostBack)
                  {
                      BindAttribute();
                  }
              }
        }
        /// <summary>  
        /// 绑定页面属性
        /// </summary>  
        public void BindAttribute()
        {
            // The readonly attribute only stops typing in the browser; the boxes' text still posts
            // back with the form and is what Button1_Click saves.
            CgIdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            // When chknull returns false in the browser, the click is cancelled and Button1_Click
            // never runs on the server.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string presql;
            // NowTimes is the server's date formatted by its current culture, with no time part.
            // The stored ids come from CgId and CpId, while CpName is used only for the log text.
            presql = "insert into qp_crm_CaiGouJF (Username,Realname,NowTimes,CgId,CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(CgId.Text) + "','" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(ShijianJh.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Jieshouren.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(presql);
            List.InsertLog("新增交付记录[" + CpName.Text + "]", "交付记录");
            
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CaiGouJF.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouJF.aspx");
        }
    }
}
