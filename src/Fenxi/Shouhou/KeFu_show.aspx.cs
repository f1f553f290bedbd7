/*
 * Shows one customer-service record from qp_crm_KeFu, chosen by the id query-string value, in
 * read-only labels. After the session check, the row is read once on the first load. Code columns
 * are turned into display text through TypeCode lookups or a status mapping, and the reader is
 * closed afterwards.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ixvetro.Public;

namespace mivetia.Fenxi.Shouhou
{
    public class KeFu_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected Label Zhuti;
        protected Label Fenlei;
        protected Label Fangshi;
        protected Label KaishiSj;
        protected Label JieshuSj;
        protected Label LianXiRen;
        protected Label Zhixingren;
        protected Label Zhuangtai;
        protected Label Fuwu;
        protected Label Fankui;
        protected Label Beizhu;
        protected TextBox KhId;

        private Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // The id passes through GetFormatStr before it is placed inside the quoted SQL
                // literal.
                string sql = "select * from qp_crm_KeFu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                SqlDataReader sr = List.GetList(sql);
                if (sr != null)
                {
                    if (sr.Read())
                    {
                        // KhId is shown twice: as a customer name looked up through TypeCode on
                        // qp_crm_Customer, and as the raw value in the KhId text box.
                        KhName.Text = List.TypeCode("qp_crm_Customer", sr["KhId"].ToString());
                        KhId.Text=sr["KhId"].ToString();
                        // Zhuti and LianXiRen are HTML-encoded before they become label text, so
                        // any markup in them is displayed as text instead of being rendered.
                        Zhuti.Text = HttpUtility.HtmlEncode(sr["Zhuti"].ToString());
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", sr["Fenlei"].ToString());
                        Fangshi.Text = List.TypeCode("qp_crm_DataFile", sr["Fangshi"].ToString());
                        // The start and end times use the column values' default ToString, with no
                        // date formatting applied.
                        KaishiSj.Text = sr["KaishiSj"].ToString();
                        JieshuSj.Text = sr["JieshuSj"].ToString();
                        LianXiRen.Text =  HttpUtility.HtmlEncode(sr["LianXiRen"].ToString());


                        // Chained Replace calls turn status codes 1 to 4 into their text, so a
                        // stored 3 becomes 处理中. No replacement inserts a digit, so a later Replace
                        // never rewrites an earlier result. A value containing none of these
                        // digits is shown unchanged.
                        Zhuangtai.Text = sr["Zhuangtai"].ToString().Replace("1", "无需处理").Replace("2", "未处理").Replace("3", "处理中").Replace("4", "处理完成");
                        
                        Zhixingren.Text =  sr["Zhixingren"].ToString();
                        Fuwu.Text = List.TbToLb(sr["Fuwu"].ToString());
                        Fankui.Text = List.TbToLb(sr["Fankui"].ToString());
                        Beizhu.Text = List.TbToLb(sr["Beizhu"].ToString());

                    }
                }
                // Closing is done outside the Read check, so the reader is released even when no
                // row matched.
                if (sr != null)
                {
                    sr.Close();
                }
            }

        }
    }
}
