/*
 * Edits the Name of one qp_crm_ChangPinLx row chosen by the typeid query value. The first load
 * fills the box from that row. Button1 writes the name back, logs the change, and returns to the
 * list page while reloading the nexthead frame. Button2 returns to the list without saving.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.SystemManage
{
    public partial class ChangPinLx_update : System.Web.UI.Page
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
                if (!Page.IsPostBack)
                {
                    string sqlstr = "select * from qp_crm_ChangPinLx where id='" + List.GetFormatStr(Request.QueryString["typeid"]) + "'";

                    SqlDataReader mylist;

                    mylist = List.GetList(sqlstr);
                    if (mylist != null)
                    {
                        if (mylist.Read() == true)
                        {
                            Name.Text = mylist["Name"].ToString();

                        }

                    }
                    if (mylist != null)
                    {
                        mylist.Close();
                    }
                    // Runs only on the first request, after the box is filled, so the scripts are
                    // attached once.
                    BindAttribute();

                }
            }
        }

        public void BindAttribute()
        {
            // A false return from chknull or showwait cancels the postback, so the save or back
            // handler does not run.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {


            string mysqlstr;

            // int.Parse throws for a missing or non-integer typeid, so the update, log entry and
            // alert run only for an integer id; the parsed number is then quoted inside the WHERE.
            mysqlstr = "Update qp_crm_ChangPinLx   Set Name='" + List.GetFormatStr(Name.Text) + "'  where id='" + int.Parse(Request.QueryString["typeid"]) + "'";

            List.ExeSql(mysqlstr);

            List.InsertLog("修改产品分类["+Name.Text+"]", "产品基本信息");

            // typeid is URL-encoded and then JavaScript-string-encoded so that it stays inside the
            // quoted location string in the script.
            Response.Write("<script language=javascript>alert('提交成功！');window.location = 'ChangPinMain_list.aspx?typeid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["typeid"])) + "';window.parent.nexthead.location = 'ChangPinMain_left.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChangPinMain_list.aspx?typeid=" + List.GetFormatStr(Request.QueryString["typeid"]) + "");
        }
}
}
