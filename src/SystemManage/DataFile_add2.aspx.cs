/*
 * Adds an entry to qp_crm_DataFile under the category named by the "type" query string, tied to a
 * region chosen from qp_crm_Didianyi. The first load for a logged-in session does three things: it
 * stores the category name from List.CRMsType in ViewState, sets the client onclick handlers and
 * fills the region list. Button1 then inserts the row with ifdel '0', logs the change using the
 * stored name and returns to DataFile2.aspx with the same type, while Button2 returns without
 * saving.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.SystemManage
{
    public class DataFile_add2 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Name;
        protected DropDownList DropQuyu;
        protected Button Button1;
        protected Button Button2;

        ixvetro.Public.Db List = new ixvetro.Public.Db();//创建公用CLASS    
        ixvetro.Public.BindDrowDownList list = null;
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
                if (!this.Page.IsPostBack)
                {

                    // ViewState carries the name across the postback so that Button1_Click can put
                    // it in the log text. Reading "type" with ToString throws if that parameter is
                    // missing.
                    this.ViewState["FileName"] = List.CRMsType(Request.QueryString["type"].ToString());
                    BindAttribute();
                    string sql;
                    sql = "select * from qp_crm_Didianyi ";
                    // The list is bound with did as each item's value and Names as its text.
                    list.Bind_DropDownList_kong(this.DropQuyu, sql, "did", "Names");
                }
            }

        }

        public void BindAttribute()
        {


            // If the client function returns false, the browser cancels the click and no postback
            // occurs.
            this.Button1.Attributes["onclick"] = "javascript:return chknull();";
            this.Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // An empty selected value means no region was chosen, so only an alert is written and
            // nothing is saved.
            if (DropQuyu.SelectedValue != null && !"".Equals(DropQuyu.SelectedValue))
            {
                string sql;
                // Name and type go through GetFormatStr and are quoted, while the region id goes
                // into the SQL unquoted, as a number.
                sql = "insert into qp_crm_DataFile (Name,type,suos,ifdel) values ('" + List.GetFormatStr(this.Name.Text) + "','" + List.GetFormatStr(Request.QueryString["type"].ToString()) + "'," + DropQuyu.SelectedValue + ",'0')";
                List.ExeSql(sql);
                List.InsertLog("新增" + this.ViewState["FileName"] + "", "数据字典");
                // type is URL-encoded first and then JavaScript-string-encoded, so it is valid
                // both in the query string and inside the single-quoted script literal.
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='DataFile2.aspx?type=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["type"].ToString())) + "'</script>");

            }
            else
            {
                Response.Write("<script language=javascript>alert('请选择区域！');</script>");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("DataFile2.aspx?type=" + Request.QueryString["type"].ToString() + "");
        }
    }
}
