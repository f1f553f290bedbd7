/*
 * Edits a role's name and remark. On first load, the qp_crm_Respon row chosen by the id query
 * value fills two text boxes. Submit writes them back to the same id, logs the change, and returns
 * to Respon.aspx. If the session has no username, the page shows an alert and ends.
 */
namespace mivetia.SystemManage
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// 修改角色的名称和备注
    /// </summary>
    public partial class Respon_update : System.Web.UI.Page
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
                    int id;
                    // The row is read only when the id is numeric; otherwise the form starts
                    // empty.
                    if (int.TryParse(Request.QueryString["id"], out id))
                    {
                        using (SqlDataReader dr = List.GetList("select name,remark from qp_crm_Respon where id=@id", "@id", id))
                        {
                            if (dr.Read())
                            {
                                // Raw values are used here, because a TextBox HTML-encodes its
                                // value when it renders.
                                Name.Text = dr["name"].ToString();
                                remark.Text = dr["remark"].ToString();
                            }
                        }
                    }
                }
            }
        }

        public void BindAttribute()//绑定属性
        {
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Respon.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The session is checked again before writing, since it can expire while the form is
            // open.
            if (Session["username"] == null)
            {
                return;
            }
            // The id is read from the query string again on submit; int.Parse throws if it is
            // missing or not a number, and then no update runs.
            List.ExeSql("update qp_crm_Respon set name=@name,remark=@remark where id=@id",
                "@name", Name.Text,
                "@remark", remark.Text,
                "@id", int.Parse(Request.QueryString["id"]));
            List.InsertLog("修改角色[" + Name.Text + "]", "角色管理");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Respon.aspx'</script>");
        }
    }
}
