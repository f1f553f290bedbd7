/*
 * Displays one role read-only. The id query value selects a row of qp_crm_Respon, and its name and
 * remark fill two labels. If the id is missing, non-numeric or matches no row, both labels stay
 * empty.
 */
namespace mivetia.SystemManage
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// 查看角色
    /// </summary>
    public partial class Respon_show : System.Web.UI.Page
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
                    Button2.Attributes["onclick"] = "javascript:return showwait();";
                    int id;
                    // A non-numeric or missing id skips the query rather than raising an error.
                    if (int.TryParse(Request.QueryString["id"], out id))
                    {
                        using (SqlDataReader dr = List.GetList("select name,remark from qp_crm_Respon where id=@id", "@id", id))
                        {
                            if (dr.Read())
                            {
                                // The name is HTML-encoded because a Label renders its Text
                                // unescaped; the remark is passed through TbToLb.
                                Name.Text = HttpUtility.HtmlEncode(dr["name"].ToString());
                                remark.Text = List.TbToLb(dr["remark"].ToString());
                            }
                        }
                    }
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Respon.aspx");
        }
    }
}
