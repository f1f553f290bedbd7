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
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    int id;
                    if (int.TryParse(Request.QueryString["id"], out id))
                    {
                        using (SqlConnection conn = (SqlConnection)List.GetConnection())
                        {
                            conn.Open();
                            SqlCommand cmd = new SqlCommand("select name,remark from qp_crm_Respon where id=@id", conn);
                            cmd.Parameters.AddWithValue("@id", id);
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    Name.Text = dr["name"].ToString();
                                    remark.Text = dr["remark"].ToString();
                                }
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
            if (Session["username"] == null)
            {
                return;
            }
            using (SqlConnection conn = (SqlConnection)List.GetConnection())
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("update qp_crm_Respon set name=@name,remark=@remark where id=@id", conn);
                cmd.Parameters.AddWithValue("@name", Name.Text);
                cmd.Parameters.AddWithValue("@remark", remark.Text);
                cmd.Parameters.AddWithValue("@id", int.Parse(Request.QueryString["id"]));
                cmd.ExecuteNonQuery();
            }
            List.InsertLog("修改角色[" + Name.Text + "]", "角色管理");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Respon.aspx'</script>");
        }
    }
}
