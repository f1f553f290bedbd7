/*
 * Adds a payment record to qp_crm_FuKuanJL. On first load, the payment method and category lists
 * are filled from qp_crm_DataFile. Submitting builds an insert from the session user, the current
 * date and the form values, logs it, then alerts and returns to FuKuanJL.aspx; cancelling
 * redirects there directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ixvetro.Public;
namespace mivetia.CGGL.FuKuanJL
{
    public class FuKuanJL_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CgName;
        protected TextBox HuikuanRq;
        protected DropDownList Qici;
        protected TextBox Jine;
        protected TextBox WbBeizhu;
        protected RadioButtonList Fapiao;
        protected DropDownList Fangshi;
        protected DropDownList Fenlei;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        BindDrowDownList list = null;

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
                    string Fangshiway = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    // Bind_DropDownList_kong fills each list from the non-deleted DataFile rows of
                    // the given type, using id as the value and Name as the text.
                    list.Bind_DropDownList_kong(Fangshi, Fangshiway, "id", "Name");
                    string Fl = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, Fl, "id", "Name");
                }
            }
        }
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            // The chknull() client check must return true for the submit postback to happen.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
           
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql;
            // Every form value passes through GetFormatStr and is quoted. NowTimes stores today's
            // date as a short date string in the server's culture. The session keys read here are
            // "Username" and "Realname".
            sql = "insert into qp_crm_FuKuanJL (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" 
                + List.GetFormatStr(CgId.Text) + "','" + List.GetFormatStr(HuikuanRq.Text) + "','" + List.GetFormatStr(Qici.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(WbBeizhu.Text) + "','" + List.GetFormatStr(Fapiao.SelectedValue) + "','" + List.GetFormatStr(Fangshi.SelectedValue) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql);
            List.InsertLog("新增付款记录", "采购订单");
            // The script shows the alert first and then sends the window to the list page.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='FuKuanJL.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJL.aspx");
        }
    }
}
