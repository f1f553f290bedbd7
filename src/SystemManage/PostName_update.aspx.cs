/*
 * Edits the name and remark of one position record picked by the id query value. The first load
 * fills the form from the stored row, and the submit writes both fields back, logs the change and
 * sends the browser back to the position list.
 */
namespace mivetia.SystemManage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class PostName_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Number;
        protected TextBox Name;
        protected TextBox remark;
        protected Button Button1;
        protected Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user, the script sends the top window to the login page and
            // Response.End stops the request.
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
                    // The id goes through GetFormatStr before being quoted into the lookup; when
                    // no row matches, the boxes stay empty.
                    string SqlStr = "select * from qp_crm_PostName where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader SqlReader = List.GetList(SqlStr);
                    if (SqlReader != null && SqlReader.Read())
                    {
                        Name.Text = SqlReader["name"].ToString();
                        remark.Text = SqlReader["remark"].ToString();
                    }
                    if (SqlReader != null)
                    {
                        SqlReader.Close();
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
            Response.Redirect("PostName.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // int.Parse on the id means a missing or non-numeric id throws before the update runs.
            string SqlStr = "Update qp_crm_PostName  Set Name='" + List.GetFormatStr(Name.Text) +
"',remark='" + List.GetFormatStr(remark.Text) +
"'   where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(SqlStr);
            List.InsertLog("修改职位[" + Name.Text + "]", "职位管理");
            // The alert runs before the navigation in the same script, so the list page loads only
            // after the user closes it.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='PostName.aspx'</script>");
        }
    }
}
