/*
 * Edits one qp_crm_JianKong row, which pairs a Zg user and an Ry user, each by username and real
 * name. The first load checks the session, reads the row matching the query-string id into four
 * text boxes, and then sets browser-side attributes. Button1 writes all four values back, adds a
 * log entry through List.InsertLog, and moves by script to JianKong.aspx. Button2 returns there
 * with a server redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.SystemManage
{
    public class JianKong_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox ZgRealname;
        protected TextBox RyRealname;
        protected Button Button1;
        protected Button Button2;
        protected TextBox ZgUsername;
        protected TextBox RyUsername;

        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                string sqlQQ;
                // Here the id is quoted as a string after GetFormatStr, while the update uses
                // int.Parse; a non-numeric id therefore loads nothing here but throws on save.
                sqlQQ = "select * from qp_crm_JianKong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' ";
                SqlDataReader sdrQQ = List.GetList(sqlQQ);
                if (sdrQQ != null && sdrQQ.Read())
                {
                    ZgUsername.Text = sdrQQ["ZgUsername"].ToString();
                    ZgRealname.Text = sdrQQ["ZgRealname"].ToString();
                    RyUsername.Text = sdrQQ["RyUsername"].ToString();
                    RyRealname.Text = sdrQQ["RyRealname"].ToString();

                }
                if (sdrQQ != null)
                {
                    sdrQQ.Close();
                }
                // Attributes are set only on the first load, after the boxes are filled.
                BindAttribute();




            }
        }

        public void BindAttribute()
        {
            // readonly stops typing in the browser only; the Update below still saves whatever
            // these two boxes post back.
            ZgRealname.Attributes.Add("readonly", "readonly");
            RyRealname.Attributes.Add("readonly", "readonly");


            // The client functions decide whether the postback happens: if chknull returns false,
            // the click is cancelled and Button1_Click never runs.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string s;

            // All four values go through GetFormatStr. The row is picked by int.Parse of the query
            // id, which throws on a missing or non-numeric id before anything is written.
            s = "Update qp_crm_JianKong  Set ZgUsername='" + List.GetFormatStr(ZgUsername.Text) + "',ZgRealname='" + List.GetFormatStr(ZgRealname.Text) + "',RyUsername='" + List.GetFormatStr(RyUsername.Text) + "',RyRealname='" + List.GetFormatStr(RyRealname.Text) + "'"
                   + "  where id='" + int.Parse(Request.QueryString["id"]) + "' ";

            List.ExeSql(s);
            // The log entry is written only after ExeSql returns.
            List.InsertLog("修改销售监控设置", "销售监控设置");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='JianKong.aspx'</script>");

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("JianKong.aspx");
        }


    }

}
