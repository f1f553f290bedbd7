/*
 * Adds a row to qp_crm_DuiShou from a form and then returns to DuiShou.aspx. On first load the
 * Nengli list is filled and the client-side handlers are attached. Button1_Click builds one insert
 * from the text boxes, the selected Nengli value and the session user, writes a log entry and
 * redirects by script. Button2 navigates back without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Collections.Generic;

namespace mivetia.KHGZ.DuiShou
{
    public class DuiShou_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Mingcheng;
        protected TextBox KhName;
        protected TextBox Baojia;
        protected DropDownList Nengli;
        protected TextBox Chanpin;
        protected TextBox Youshi;
        protected TextBox Lieshi;
        protected TextBox Celue;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox KhId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
	
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so the rest of Page_Load does not run for a
                // missing session.
                Response.End();
            }
            if (!Page.IsPostBack)
            {
                BindDroList();
                BindAttribute();
            }
        }
        public void BindDroList() //绑定下拉列表
        {
            string curSql;
            // Only qp_crm_DataFile rows with type 15 and ifdel 0 are offered, with id as the value
            // and Name as the text.
            curSql = "select * from qp_crm_DataFile where type=15 and ifdel=0";
            list.Bind_DropDownList_kong(Nengli, curSql, "id", "Name");
        }
        public void BindAttribute()//JS验证
        {
            // KhName is read-only in the browser. The KhId text box holds the id that is inserted.
            KhName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            // Each button first runs its page script; a false return cancels the postback.
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string curSql;
            // Username and Realname come from session. NowTimes gets today's short date as text,
            // formatted in the server culture.
            curSql = "insert into qp_crm_DuiShou (Mingcheng,KhId,Baojia,Nengli,Chanpin,Youshi,Lieshi,Celue,Beizhu,Username,Realname,NowTimes) values ('" + List.GetFormatStr(Mingcheng.Text) + "','" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Baojia.Text) + "','" + List.GetFormatStr(Nengli.SelectedValue) + "','" + List.GetFormatStr(Chanpin.Text) + "','" + List.GetFormatStr(Youshi.Text) + "','" + List.GetFormatStr(Lieshi.Text) + "','" + List.GetFormatStr(Celue.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(curSql);
            // The log entry uses the Mingcheng text as entered.
            List.InsertLog("新增竞争对手[" + Mingcheng.Text + "]","竞争对手");
            // The script shows an alert and then navigates to the list page, so a refresh does not
            // repost the form.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='DuiShou.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("DuiShou.aspx");
        }
    }
}
