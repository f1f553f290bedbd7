/*
 * Adds an entry to qp_crm_DataFile under the category given by the type query value, and stores it
 * with ifdel '0'. The first load keeps CRMsType's result for that type in ViewState so that the
 * postback's log message can use it. Both buttons return to DataFile.aspx for the same type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    public partial class DataFile_add : System.Web.UI.Page
    {
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // ViewState survives postbacks, so Button1_Click reads this value without calling
                // CRMsType again. A missing type query value makes ToString throw here.
                ViewState["FileName"] = List.CRMsType(Request.QueryString["type"].ToString());
                BindAttribute();
            }
        }
        /// <summary>
        /// 绑定控件事件
        /// </summary>
        public void BindAttribute()
        {
            Button1.Attributes["onclick"] = "javascript:return chknull();";            
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql = "insert into qp_crm_DataFile (Name,type,ifdel) " +
                  "values ('" + List.GetFormatStr(Name.Text) + "','" + List.GetFormatStr(Request.QueryString["type"].ToString()) + "','0')";
            List.ExeSql(sql);
            List.InsertLog("新增" + ViewState["FileName"] + "", "数据字典");


            // The type is URL-encoded and then encoded as a JavaScript string so that it fits
            // inside the single-quoted URL in the script. For example, "a b" becomes "a+b".
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='DataFile.aspx?type=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["type"].ToString())) + "'</script>");

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("DataFile.aspx?type=" + Request.QueryString["type"].ToString() + "");
        }
    }
}
