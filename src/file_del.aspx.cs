/*
 * Deletes an uploaded-file record from qp_crm_fileupload, matching the URL-decoded number
 * query-string value against NewName, then reports the result in an alert and closes the window.
 * Everything runs in Page_Load with no postback check, so each request repeats the check and the
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia
{
    public partial class file_del : System.Web.UI.Page
    {
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["username"] == null)
            {

                Response.Write("<script language=javascript>alert('登陆超时！');window.close();</script>");
                Response.End();
            }
            else
            {

                // Looks the name up first, so that a missing name reports failure instead of
                // running the delete.
                string s_sql = "select * from qp_crm_fileupload   where NewName='" + List.GetFormatStr(Server.UrlDecode(Request.QueryString["number"])) + "'";

                SqlDataReader dr = List.GetList(s_sql);
                if (dr != null && dr.Read())
                {
                    // Reuses the same decoded value, so every row with that NewName is removed.
                    string strr_sql = "Delete from qp_crm_fileupload where NewName='" + List.GetFormatStr(Server.UrlDecode(Request.QueryString["number"])) + "'";
                    List.ExeSql(strr_sql);
                    Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");

                }
                else
                {
                    Response.Write("<script language=javascript>alert('删除失败！');window.close();</script>");

                }
                // The reader is closed on both branches.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
    }
}
