/*
 * Creates a role. On submit, the name and remark fields become a new row of qp_crm_Respon, the
 * action is logged, and the browser returns to Respon.aspx. If the session has no username, the
 * page shows an alert and ends instead.
 */
namespace mivetia.SystemManage
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// 新增角色，权限在“授权”(Respon_qx)中设置
    /// </summary>
    public partial class Respon_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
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

        public void BindAttribute()//绑定属性
        {
            // If showwait() or chknull() returns false, that button's postback is cancelled.
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Respon.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The session is checked again on submit, since it can expire while the form is open.
            if (Session["username"] == null)
            {
                return;
            }
            // Perstr is written as an empty string rather than left out of the insert, so every
            // new role starts with an empty value there.
            List.ExeSql("insert into qp_crm_Respon (name,remark,Perstr) values (@name,@remark,'')",
                "@name", Name.Text,
                "@remark", remark.Text);
            List.InsertLog("新增角色[" + Name.Text + "]", "角色管理");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Respon.aspx'</script>");
        }
    }
}
