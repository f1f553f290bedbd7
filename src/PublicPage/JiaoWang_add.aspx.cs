/*
 * Adds a qp_crm_JiaoWang record for the customer whose id arrives in the query string. The first
 * request shows that customer's name, keeps the id in KhId, fills the Leixing list, and prefills
 * the participant fields and date from the session and the clock. Button1_Click then inserts all
 * fields plus the session user and today's date, logs the action and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.PublicPage
{
    public class JiaoWang_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label LabelName;
        protected TextBox Zhuti;
        protected TextBox Shijian;
        protected DropDownList Leixing;
        protected TextBox Lxr;
        protected TextBox Miaoshu;
        protected TextBox CyName;
        protected Button Button1;
        protected TextBox KhId;
        protected TextBox CyUser;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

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
                // Request.QueryString["id"].ToString() throws a NullReferenceException when id is
                // absent, so every first load needs an id.
                LabelName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                BindDroList();
                BindAttribute();
                // Each value gets a trailing comma, so username abc gives "abc,"; the "" + turns a
                // missing session value into an empty string, giving just ",".
                CyUser.Text = ""+Session["username"]+",";
                CyName.Text = "" + Session["realname"] + ",";
                Shijian.Text = DateTime.Now.ToShortDateString();

                // Response.Write during Page_Load puts this text ahead of the page's rendered
                // markup.
                Response.Write(List.renXinxi(Request.QueryString["id"].ToString()));
            }
        }
        public void BindDroList()
        {
            string str;
            str = "select * from qp_crm_DataFile where type=12 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, str, "id", "Name");
        }
        public void BindAttribute()
        {
            // These are set as HTML attributes, not through the ReadOnly property, so the browser
            // blocks typing while the posted values are still read into Shijian.Text and
            // CyName.Text for the insert.
            Shijian.Attributes.Add("readonly", "readonly");
            CyName.Attributes.Add("readonly", "readonly");
            Button1.Attributes[("onclick")] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string str;
            // Session keys are case-insensitive, so "Username" and "Realname" read the same
            // entries that Page_Load checks and reads; SetTimes and the default Shijian both use
            // the server's short date format.
            str = "insert into qp_crm_JiaoWang (Zhuti,KhId,Lxr,Shijian,Leixing,Miaoshu,CyUser,CyName,Username,Realname,SetTimes) values ('" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Lxr.Text) + "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Miaoshu.Text) + "','" + List.GetFormatStr(CyUser.Text) + "','" + List.GetFormatStr(CyName.Text) + "','" + List.GetFormatStr("" + Session["Username"]) + "','" + List.GetFormatStr("" + Session["Realname"]) + "','" + DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(str);
            List.InsertLog("新增交往记录[" + Zhuti.Text + "]", "交往记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
        protected void ButtonText_Click(object sender, EventArgs e)
        {
            Response.Write("<script language=javascript>open('提交成功！');window.close()</script>");
        }
    }
}
