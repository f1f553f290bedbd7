/*
 * Edits the Name of one qp_crm_DataFile entry, given by the id query value. On first load it fills
 * Name from the database and keeps the type's display name from List.CRMsType in ViewState. On
 * save, Button1_Click writes the new name, logs the change under that display name, and uses a
 * script to return the browser to the DataFile list for the same type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.SystemManage
{
    public partial class DataFile_update : System.Web.UI.Page
    {
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // If no row matches, Name stays empty; the reader is closed whether or not a row
                // was read.
                string SqlStr = "select * from qp_crm_DataFile  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                
                SqlDataReader SdrTemp = List.GetList(SqlStr);
                if (SdrTemp != null)
                {
                    if (SdrTemp.Read())
                    {
                        Name.Text = SdrTemp["Name"].ToString();
                    }
                }
                if (SdrTemp != null) SdrTemp.Close();//关闭SqlDataReader类
                this.ViewState["FileName"] = List.CRMsType(Request.QueryString["type"].ToString());//操作列名称并放入ViewState中
                BindAttribute();
            }
        }
        public void BindAttribute()
        {
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string SqlStr;
            // int.Parse runs while the statement is built, so a missing or non-numeric id throws
            // before anything is written.
            SqlStr = "Update qp_crm_DataFile  Set  Name='" + List.GetFormatStr(Name.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'  ";
            List.ExeSql(SqlStr);
            List.InsertLog("修改" + this.ViewState["FileName"] + "", "数据字典");

            // The type value is URL-encoded and then escaped for a JavaScript string, because it
            // is placed inside a quoted string in the written script.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='DataFile.aspx?type=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["type"].ToString())) + "'</script>");
            
        }
        /// <summary>
        /// Returns to the list without saving.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("DataFile.aspx?type=" + Request.QueryString["type"].ToString() + "");
        }
    }
}
