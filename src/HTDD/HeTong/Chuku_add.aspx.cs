/*
 * Creates an outbound-stock record tied to the contract whose id arrives in the query string.
 * First load shows that contract's Zhuti, fills the CkId list from qp_crm_KuFang and sets the date
 * to today. Button1 inserts the row with Zhuangtai 1, finds the new id by querying for the newest
 * matching row, and redirects to the detail page. Button3 inserts the same row, then alerts and
 * closes the window instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.HTDD.HeTong
{
    public class Chuku_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected TextBox Biaoti;
        protected DropDownList CkId;
        protected TextBox Riqi;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button3;
        protected TextBox HtDd;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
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
                if (!Page.IsPostBack)
                {
                    //合同带入词条
                    string Clsql = "select KhId,Zhuti from qp_crm_HeTong where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr0 = List.GetList(Clsql);
                    if (dr0 != null && dr0.Read())
                    {
                        HtDdName.Text = dr0["Zhuti"].ToString();
                    }
                    if (dr0 != null)
                    {
                        dr0.Close();
                    }
                    BindAttribute();
                    string sql = "select * from qp_crm_KuFang";
                    list.Bind_DropDownList_kong(CkId, sql, "id", "Name");
                    // Today's date, in the server's short date format, becomes the default Riqi
                    // value.
                    Riqi.Text = DateTime.Now.ToShortDateString();
                }
            }
        }
       
        /// <summary>
        /// 绑定自定义属性
        /// </summary>
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            // Both save buttons run the same client chknull check, which can cancel the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button3.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Zhuangtai is always inserted as 1, and the row records the current session's
            // username and realname.
            string Sql = "insert into qp_crm_ChuKu (Biaoti,HtDd,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('"
                    + List.GetFormatStr(Biaoti.Text) + "','"
                    + List.GetFormatStr(Request.QueryString["id"]) + "','"
                    + List.GetFormatStr(Riqi.Text) + "','"
                    + List.GetFormatStr(CkId.SelectedValue) + "','1','"
                    + List.GetFormatStr(Beizhu.Text) + "','"
                    + List.GetFormatStr(Convert.ToString(Session["username"])) + "','"
                    + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(Sql);
            
            // The insert's id is not read back, so the new row is found as the highest id with the
            // same CkId, Zhuangtai 1 and username.
            string Clsql = "select top 1 id  from qp_crm_ChuKu where CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and Zhuangtai=1 and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' order by id desc";
            System.Data.SqlClient.SqlDataReader dr = List.GetList(Clsql);
            // If no row matches, no log entry is written and the redirect does not happen.
            if (dr.Read())
            {
                List.InsertLog("新增销售出库："+Biaoti.Text+"", "销售出库");
                Response.Redirect("ChuKuMx.aspx?id=" + dr["id"].ToString() + "");
            }
            dr.Close();

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChuKu.aspx");
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            string Sql = "insert into qp_crm_ChuKu (Biaoti,HtDd,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('"
                    + List.GetFormatStr(Biaoti.Text) + "','"
                    + List.GetFormatStr(Request.QueryString["id"]) + "','"
                    + List.GetFormatStr(Riqi.Text) + "','"
                    + List.GetFormatStr(CkId.SelectedValue) + "','1','"
                    + List.GetFormatStr(Beizhu.Text) + "','"
                    + List.GetFormatStr(Convert.ToString(Session["username"])) + "','"
                    + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(Sql);
            // Unlike Button1, this path writes the log without looking up the new id, then
            // confirms through script and closes the window.
            List.InsertLog("新增销售出库："+Biaoti.Text+"", "销售出库");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

    }
}
