/*
 * Counts a view of one qp_crm_QA record and then shows it, optionally highlighting a search term
 * passed as the qa query value. On first load Dianjilv is raised by one before the select, so the
 * displayed count includes this view. Both statements use the same id query value. Without a
 * session username nothing is updated or read.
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
using System.Collections.Generic;

namespace mivetia.KHFW.QA
{
    public class ScHuodong_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Number;
        protected Label Wenti;
        protected Label Content;
        protected Label Neirong;
        protected Label Feilei;
        protected Label Zhuangtai;
        protected Label Dianjilv;
        protected Label Realname;
        protected Label NowTimes;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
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
                string updateSql;
                // int.Parse throws on a missing or non-numeric id, so for such a request nothing
                // is counted or shown.
                updateSql = "Update qp_crm_QA  Set Dianjilv=Dianjilv+1  where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(updateSql);
                string curSql;
                curSql = "select * from qp_crm_QA where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader reader = List.GetList(curSql);
                if (reader != null)
                {
                    if (reader.Read())
                    {
                        // Highlighting runs only when the decoded qa value is non-empty, because
                        // string.Replace rejects an empty search string.
                        if (!string.IsNullOrEmpty(Server.UrlDecode(Request.QueryString["qa"])))
                        {
                            // Every exact, case-sensitive occurrence of the term is wrapped in
                            // bold with a yellow background. For example, with qa=box the text
                            // "box and boxes" gets two wrapped spans.
                            Wenti.Text = reader["Wenti"].ToString().Replace("" + Server.UrlDecode(Request.QueryString["qa"]) + "", "<strong><span style=\"background-color: #ffff00\">" + Server.UrlDecode(Request.QueryString["qa"]) + "</span></strong>");
                            // The answer goes through List.GetFormatStrbjq_show before
                            // highlighting, so the term is matched against that output.
                            Content.Text = List.GetFormatStrbjq_show(reader["Jieda"].ToString()).Replace("" + Server.UrlDecode(Request.QueryString["qa"]) + "", "<strong><span style=\"background-color: #ffff00\">" + Server.UrlDecode(Request.QueryString["qa"]) + "</span></strong>"); ;
                        }
                        else
                        {
                            Wenti.Text = reader["Wenti"].ToString();
                            Content.Text = List.GetFormatStrbjq_show(reader["Jieda"].ToString());
                        }
                        Neirong.Text = reader["Neirong"].ToString();
                        Feilei.Text = List.TypeCode("qp_crm_DataFile", reader["Feilei"].ToString());
                        Dianjilv.Text = reader["Dianjilv"].ToString();
                        // A stored 1 or 2 becomes its label, and any other value is shown as
                        // stored.
                        Zhuangtai.Text = reader["Zhuangtai"].ToString().Replace("1", "正常").Replace("2", "停用");
                        // Realname is HTML-encoded before it is placed in the label.
                        Realname.Text = "" + Server.HtmlEncode(reader["Realname"].ToString()) + "";
                        NowTimes.Text = reader["NowTimes"].ToString();
                    }
                }
                // The reader is closed outside the Read check, so it is released whether or not a
                // row was read.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

    }
}
