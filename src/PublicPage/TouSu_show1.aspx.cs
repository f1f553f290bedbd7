/*
 * Read-only view of one complaint record from qp_crm_TouSu, chosen by the id query parameter. A
 * single reader fills the labels, and coded urgency and result values are mapped to text. The
 * elapsed handling time is derived from the start and end timestamps, and a fixed end-time value
 * is treated as not finished.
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

namespace mivetia.PublicPage
{
    public partial class TouSu_show1 : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                string strsql = "select * from qp_crm_TouSu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    // These four free-text fields are HTML-encoded before they are put in labels;
                    // the multi-line fields below go through TbToLb instead.
                    Zhuti.Text = HttpUtility.HtmlEncode(dr["Zhuti"].ToString());
                    Jiedai.Text = HttpUtility.HtmlEncode(dr["Jiedai"].ToString());
                    Miaoshu.Text = HttpUtility.HtmlEncode(dr["Miaoshu"].ToString());
                    Toushuren.Text = HttpUtility.HtmlEncode(dr["Toushuren"].ToString());
                    // Chengdu "3" means very urgent, "2" urgent and "1" normal; Jieguo below maps
                    // "3" to done, "2" to in progress and "1" to not handled, and other values
                    // pass through unchanged.
                    Chengdu.Text = dr["Chengdu"].ToString().Replace("3", "非常紧急").Replace("2", "紧急").Replace("1", "普通");
                    Guocheng.Text = List.TbToLb(dr["Guocheng"].ToString());
                    Jieguo.Text = dr["Jieguo"].ToString().Replace("3", "处理完成").Replace("2", "处理中").Replace("1", "未处理");
                    Fankui.Text = List.TbToLb(dr["Fankui"].ToString());
                    Huifang.Text = List.TbToLb(dr["Huifang"].ToString());
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    Shijian.Text = dr["Shijian"].ToString();
                    // The match is on the string form of JieshuSj, so it succeeds only when the
                    // server's date format renders the stored value exactly as "1900/1/1 0:00:00".
                    JieshuSj.Text = dr["JieshuSj"].ToString().Replace("1900/1/1 0:00:00", "未完成");
                    if (dr["JieshuSj"].ToString() != "1900/1/1 0:00:00")
                    {
                        // Example: an end time 90 minutes after the start gives a TotalSeconds of
                        // 5400, which ShowDateTime turns into display text; both values must
                        // parse, or this line throws.
                        TimeSpan time = DateTime.Parse(dr["JieshuSj"].ToString()) - DateTime.Parse(dr["Shijian"].ToString());
                        Yongshi.Text = List.ShowDateTime(time.TotalSeconds);
                    }
                    else
                    {
                        // In the unfinished case, the elapsed time also shows 未完成 (not finished).
                        Yongshi.Text = "未完成";
                    }
                }
                if (dr != null) dr.Close();
            }
        }
    }
}
