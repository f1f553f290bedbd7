/*
 * Sends a text message: the number is prefilled from the "sms" query parameter and the text is
 * typed in by the user. Button1_Click hands both values to the helper's InsertSms, writes a log
 * entry and closes the window. The send and close buttons get their client script in BindAttribute
 * before the page is first shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.PublicPage
{
    public partial class SeadMessage : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            //*************判断登陆超时*************
            if (Session["username"] == null)
            {
                // Users with no "username" in the session are sent to the main page before any
                // control is touched.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {
                BindAttribute();
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {
                // The number stays an editable text box, so the value sent is whatever is in the
                // box at submit, not necessarily the query value.
                MoveTel.Text = Request.QueryString["sms"];
                  
                //绑定属性
                BindAttribute();
            }
        }

        
        

        //绑定属性
        public void BindAttribute()
        {
            
            Button2.Attributes["onclick"] = "javascript:window.close();";
            // The client function chknull can cancel the submit, so Button1_Click only runs when
            // it returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {            
            // The message is queued first and the log entry written after it, both using the same
            // MoveTel.Text value.
            List.InsertSms(MoveTel.Text, Msg.Text);
            List.InsertLog("发送手机短信[" + MoveTel.Text + "]", "销售平台");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
}
}
