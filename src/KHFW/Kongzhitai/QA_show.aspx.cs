/*
 * Shows one question-and-answer entry. The first load adds one to its Dianjilv counter, then reads
 * the row into labels. When a qa query value is present, each exact occurrence of that decoded
 * text in the question and answer is wrapped in a bold, yellow-highlighted span. Because the
 * increment sits inside the first-load branch, a refresh counts again but a postback does not.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.KHFW.Kongzhitai
{
    public partial class QA_show : System.Web.UI.Page
    {
        private Db List = new Db();
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!(Page.IsPostBack))
            {
                // int.Parse throws on a missing or non-numeric id, which stops the page before any
                // SQL runs. The update runs before the read, so the Dianjilv label shows the
                // incremented value.
                string strUpdate = "Update qp_crm_QA  Set Dianjilv=Dianjilv+1  where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(strUpdate);
                string strTable = "select * from qp_crm_QA where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strTable);
                if (dr != null)
                    if (dr.Read())
                    {
                        if (Request.QueryString["qa"] != null)
                        {
                            // String.Replace is ordinal and case-sensitive, so qa "Login" leaves
                            // "login" unmarked. An empty qa value makes Replace throw
                            // ArgumentException.
                            Wenti.Text = dr["Wenti"].ToString().Replace("" + Server.UrlDecode(Request.QueryString["qa"]) + "", "<strong><span style=\"background-color: #ffff00\">" + Server.UrlDecode(Request.QueryString["qa"]) + "</span></strong>");
                            // The answer passes through GetFormatStrbjq_show first, so the search
                            // text is matched against that method's output rather than the raw
                            // Jieda column.
                            Content.Text = List.GetFormatStrbjq_show(dr["Jieda"].ToString()).Replace("" + Server.UrlDecode(Request.QueryString["qa"]) + "", "<strong><span style=\"background-color: #ffff00\">" + Server.UrlDecode(Request.QueryString["qa"]) + "</span></strong>");
                        }
                        else
                        {
                            Wenti.Text = dr["Wenti"].ToString();
                            Content.Text = List.GetFormatStrbjq_show(dr["Jieda"].ToString());
                        }

                        Neirong.Text = dr["Neirong"].ToString();
                        Feilei.Text = List.TypeCode("qp_crm_DataFile", dr["Feilei"].ToString());
                        Dianjilv.Text = dr["Dianjilv"].ToString();
                        // "1" becomes 正常 and "2" becomes 停用. The replacement texts contain no
                        // digits, so the second Replace cannot touch the first result.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "正常").Replace("2", "停用");
                        // The author name is HTML-encoded so any markup in it displays as text.
                        Realname.Text = Server.HtmlEncode(dr["Realname"].ToString());
                        NowTimes.Text = dr["NowTimes"].ToString();
                    }
                if (dr != null)
                {
                    dr.Close();
                }


            }
        }
        #endregion
    }
}
