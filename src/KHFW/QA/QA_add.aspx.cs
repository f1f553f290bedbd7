/*
 * Adds an entry to the QA table from a form with question, rich-text answer, content, category and
 * status. Page_Load checks the session, and on first load only it binds the category list and the
 * client click handlers. Button1_Click inserts the row with Dianjilv set to 0 and the current user
 * and time, logs it and returns to QA.aspx. Button2_Click goes back to QA.aspx without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.KHFW.QA
{
    public partial class QA_add : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access helper shared by all methods and passed to the list binder.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user, the page redirects the parent frame to the main page and
            // ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindDroList();
                BindAttribute();
            }
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDroList()
        {
            String SqlStr;
            // Feilei gets qp_crm_DataFile rows of type 20 that are not flagged deleted.
            SqlStr = "select * from qp_crm_DataFile where type=20 and ifdel=0";
            list.Bind_DropDownList_kong(Feilei, SqlStr, "id", "Name");
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            // A false return from either client function cancels that button's postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Content is the rich-text editor, so its value goes through GetFormatStrbjq instead
            // of GetFormatStr; QA_update uses GetFormatStrbjq_show when it loads the answer back.
            // Nowtimes stores DateTime.Now.ToString(), whose format follows the server culture.
            string SqlStr = "insert into qp_crm_QA  (Wenti,Jieda,Neirong,Feilei,Dianjilv,Zhuangtai,Username,Realname,Nowtimes) values " 
                        + "('" + List.GetFormatStr(Wenti.Text) + "','" +List.GetFormatStrbjq(Content.Value) + "'," +
                                         "'" + List.GetFormatStr(Neirong.Text) + "','" + Feilei.SelectedValue + "','0'," +
                                         "'" + Zhuangtai.SelectedValue + "'," +
                                          "'" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "','" +
                                         DateTime.Now.ToString() + "')";
            List.ExeSql(SqlStr);
            List.InsertLog("新增QA库", "QA库");
            // The success alert returns to the list page.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='QA.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without saving; showwait() runs first on the client.
            Response.Redirect("QA.aspx");
        }
    }
}
