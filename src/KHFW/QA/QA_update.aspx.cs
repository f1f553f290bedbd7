/*
 * Edits one QA entry chosen by the query-string id. Page_Load checks the session. On first load
 * only, it binds the category list and click handlers before reading the row, because a saved
 * category can only be selected once the list holds it. Button1_Click writes the edited fields
 * back and stamps NowTimes with the current time; Dianjilv and the author are shown as labels and
 * not written. Button2_Click returns to QA.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KHFW.QA
{
    public partial class QA_update : System.Web.UI.Page
    {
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
                // The read escapes the id with GetFormatStr, while the save parses it as an int.
                String SqlStr = "select * from qp_crm_QA where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader myreader=List.GetList(SqlStr);
                // try/finally closes the reader even if a field read or a SelectedValue assignment
                // throws.
                try
                {
                if (myreader!=null&&myreader.Read())
                {
                    Wenti.Text = myreader["Wenti"].ToString();
                    // The stored answer passes through GetFormatStrbjq_show before entering the
                    // editor, pairing with the GetFormatStrbjq used when saving.
                    Content.Value=List.GetFormatStrbjq_show(myreader["Jieda"].ToString());
                    Neirong.Text = myreader["Neirong"].ToString();
                    // Setting SelectedValue to a value the list lacks throws, so the category is
                    // selected only when FindByValue finds it; otherwise the list keeps its
                    // default.
                    if (Feilei.Items.FindByValue(myreader["Feilei"].ToString()) != null) Feilei.SelectedValue = myreader["Feilei"].ToString();
                    Dianjilv.Text = myreader["Dianjilv"].ToString();
                    Zhuangtai.SelectedValue = myreader["Zhuangtai"].ToString();
                    // Username is JavaScript-string-encoded and then attribute-encoded because it
                    // sits in a quoted JS call inside the onclick attribute; the visible name is
                    // HTML-encoded.
                    Realname.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='senduser(\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(myreader["Username"].ToString())) + "\")'>" + HttpUtility.HtmlEncode(myreader["Realname"].ToString()) + "</a>";
                    NowTimes.Text = myreader["NowTimes"].ToString();
                }
                }
                finally
                {
                if (myreader != null)
                {
                    myreader.Close();
                }
                }
            }
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDroList()
        {
            String SqlStr;
            // Same category source as QA_add: type 20 rows not flagged deleted.
            SqlStr = "select * from qp_crm_DataFile where type=20 and ifdel=0";
            list.Bind_DropDownList_kong(Feilei, SqlStr, "id", "Name");
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only Wenti, Jieda, Neirong, Feilei, Zhuangtai and NowTimes are set. int.Parse on the
            // query id throws on a missing or non-numeric id before the update runs.
            String SqlStr = "Update qp_crm_QA  " +
                                      "Set Wenti='" + List.GetFormatStr(Wenti.Text) + "'," +
                                      "Jieda='" + List.GetFormatStrbjq(Content.Value) + "'," +
                                      "Neirong='" + List.GetFormatStr(Neirong.Text) + "'," +
                                      "Feilei='" + Feilei.SelectedValue + "'," +
                                      "Zhuangtai='" + Zhuangtai.SelectedValue + "'," +
                                      "NowTimes='" + DateTime.Now.ToString() + "' " +
                                     " where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(SqlStr);
            List.InsertLog("修改QA库", "QA库");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='QA.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("QA.aspx");
        }
    }
}
