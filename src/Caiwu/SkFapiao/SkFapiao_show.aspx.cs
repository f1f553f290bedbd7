/*
 * Shows one record of qp_crm_KaiPiao in read-only labels, looked up by the "id" query-string
 * value, on the first (non-postback) load of a session that has a username. Without one, a script
 * alerts and sends the parent window to /main_d.aspx, and the response ends. Most columns are
 * copied as text, but two go through lookups on List, the date is shortened and the Huikuan code
 * is turned into words.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.Caiwu.SkFapiao
{
    public class SkFapiao_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label Neirong;
        protected Label Leixing;
        protected Label Jine;
        protected Label Haoma;
        protected Label Riqi;
        protected Label Qici;
        protected Label JingShouren;
        protected Label Huikuan;
        protected Label Beizhu;
        protected TextBox HtDd;

        /// <summary>
        /// One Db instance per page, used both for the record query and for the label lookups.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();//创建公用CLASS    
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here keeps the query below from running for an expired
                // session.
                Response.End();

            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sql;
                    // The id is passed through List.GetFormatStr before it is quoted into the SQL
                    // text.
                    sql = "select * from qp_crm_KaiPiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader objRead;
                    objRead = List.GetList(sql);
                    // GetList may return null, and then every label stays empty.
                    if (objRead != null)
                    {
                        // Only the first matching row is shown; with no match the labels stay
                        // empty and the reader is still closed below.
                        if (objRead.Read())
                        {
                            this.HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", objRead["HtDd"].ToString());
                            this.HtDd.Text = objRead["HtDd"].ToString();
                            this.Neirong.Text = objRead["Neirong"].ToString();
                            // Riqi is parsed from its string form, so an empty or null date makes
                            // DateTime.Parse throw.
                            this.Riqi.Text = DateTime.Parse(objRead["Riqi"].ToString()).ToShortDateString();
                            this.Leixing.Text = List.TypeCode("qp_crm_DataFile", objRead["Leixing"].ToString());
                            this.Jine.Text = objRead["Jine"].ToString();
                            this.Haoma.Text = objRead["Haoma"].ToString();
                            this.Qici.Text = objRead["Qici"].ToString();
                            this.JingShouren.Text = objRead["JingShouren"].ToString();
                            // The replacements run in order, so "1" becomes 未回款 and "2" becomes
                            // 已回款; any other value is shown unchanged.
                            this.Huikuan.Text = objRead["Huikuan"].ToString().Replace("1", "未回款").Replace("2", "已回款");
                            this.Beizhu.Text = objRead["Beizhu"].ToString();
                        }
                        if (objRead != null)
                        {
                            objRead.Close();
                        }
                    }
                }
            }
        }
    }
}
