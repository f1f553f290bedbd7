/*
 * Edits the customer id, date and text of one qp_crm_Jishiben row, chosen by the id query-string
 * value. After the session check, the first request marks the date box read-only, reads the row
 * through a SqlDataReader and fills the controls. Button1_Click writes the three fields back with
 * one UPDATE, writes a fixed log entry and closes the window after a script alert.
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

namespace mivetia.PublicPage
{
    public partial class Jsb_update : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        { list = new BindDrowDownList(List);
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
                    string sql = "select * from qp_crm_Jishiben where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        // KhName gets List.TypeCode's result for the customer id. KhId keeps the
                        // raw id, and that raw id is what Button1_Click saves.
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        // The stored date is shown in the server culture's short date form, and
                        // that text is what gets written back.
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                        Neirong.Text = dr["Neirong"].ToString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
        public void BindAttribute()
        {
            // Only the browser honours readonly. The date text is still posted and saved.
            Shijian.Attributes.Add("readonly", "readonly");
            // Button1 posts back only when chknull() returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // int.Parse makes a missing or non-numeric id throw before the UPDATE is built.
            string strOrder = "Update qp_crm_Jishiben "
                            + " Set KhId='" + List.GetFormatStr(KhId.Text) + "'"
                            + ",Shijian='" + List.GetFormatStr(Shijian.Text) + "'"
                            + ",Neirong='" + List.GetFormatStr(Neirong.Text) + "'" 
                            + " where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strOrder);

            // The log text is fixed and does not name which entry changed.
            List.InsertLog("修改记事本", "记事本");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
