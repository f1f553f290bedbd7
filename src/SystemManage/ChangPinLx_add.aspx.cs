/*
 * Adds a child product category under the category named by the typeid query value. The first load
 * shows the parent's name, or "根目录" when no row has that id, and attaches client-side checks to
 * both buttons. Submitting inserts a row with ParentNodesID set to typeid, writes a log entry, and
 * reloads this page and the left tree frame. The second button goes back to the list for the same
 * typeid.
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
    public class ChangPinLx_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label LeibieName;
        protected TextBox Name;
        protected Button Button1;
        protected Button Button2;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
	
	    protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); 
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    
                    string sqlStr;
                   
                    sqlStr = "select * from qp_crm_ChangPinLx where id='" + List.GetFormatStr(Request.QueryString["typeid"]) + "'";
                    SqlDataReader DReader = List.GetList(sqlStr);
                    if (DReader != null && DReader.Read())
                    {
                        LeibieName.Text = DReader["Name"].ToString();
                    }
                    else
                    {
                        // When no row matches, including when typeid is missing, the parent is
                        // treated as the root.
                        LeibieName.Text = "根目录";
                    }
                    if (DReader != null)
                    {
                        DReader.Close();
                    }

                    

                    BindAttribute();

                }
            }
        }


        //添加JS事件
        public void BindAttribute()
        {
            // An onclick handler that returns false cancels the postback, so Button1_Click runs
            // only when chknull lets the submit go through.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        //提交按钮动作
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sqlstr;
            // ParentNodesID is taken straight from typeid, so adding under the root stores
            // whatever typeid the page was opened with.
            sqlstr = "insert into qp_crm_ChangPinLx " +
                                " (Name,ParentNodesID) " +
                                " values " +
                                " ('" + List.GetFormatStr(Name.Text) + "','" +
                                     List.GetFormatStr(Request.QueryString["typeid"]) + "')";
            List.ExeSql(sqlstr);
            // The log message uses the raw Name.Text, while the insert uses the GetFormatStr
            // result.
            List.InsertLog("新增产品分类[" + Name.Text + "]", "产品基本信息");
            // typeid is URL-encoded for the query string, then escaped for the quoted script
            // literal the URL sits in. After the alert, the page reloads with the same parent and
            // the parent window's nexthead frame reloads ChangPinMain_left.aspx.
            Response.Write("<script language=javascript>alert('提交成功！');window.location = 'ChangPinLx_add.aspx?typeid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["typeid"])) + "';window.parent.nexthead.location = 'ChangPinMain_left.aspx'</script>"); 
        }


        //返回按钮
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the category list, keeping the same typeid.
            Response.Redirect("ChangPinMain_list.aspx?typeid=" + List.GetFormatStr(Request.QueryString["typeid"])+"");
        }

    }
}
