/*
 * Shows one complaint record, chosen by the query-string id, without allowing edits. On first load
 * it reads the row and resolves the customer and category names with TypeCode. It HTML-encodes the
 * short text fields and turns the urgency and result codes into words. Longer fields go through
 * TbToLb, and when an end time is recorded it shows the time taken. The edit button redirects to
 * the update page with the same id; the delete button removes the row, logs using the subject
 * label's text, and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.PublicPage
{
    public class TouSu_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label KhName;
        protected Label Zhuti;
        protected Label Jiedai;
        protected Label Fenlei;
        protected Label Miaoshu;
        protected Label Shijian;
        protected Label Toushuren;
        protected Label Chengdu;
        protected Label Guocheng;
        protected Label Jieguo;
        protected Label Fankui;
        protected Label Huifang;
        protected Label Beizhu;
        protected Label JieshuSj;
        protected Label Yongshi;
        protected TextBox KhId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                string sql = "select * from qp_crm_TouSu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(sql);
                // When no row matches, every label stays empty; the reader is still closed below
                // if it exists.
                if (dr != null && dr.Read() == true)
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    // The short text fields are HTML-encoded before they are placed in labels.
                    Zhuti.Text = HttpUtility.HtmlEncode(dr["Zhuti"].ToString());
                    Jiedai.Text = HttpUtility.HtmlEncode(dr["Jiedai"].ToString());
                    Miaoshu.Text = HttpUtility.HtmlEncode(dr["Miaoshu"].ToString());
                    Toushuren.Text = HttpUtility.HtmlEncode(dr["Toushuren"].ToString());
                    // Urgency codes are converted by text replacement: 3 becomes very urgent, 2
                    // urgent and 1 normal, so a stored "2" shows as 紧急.
                    Chengdu.Text = dr["Chengdu"].ToString().Replace("3", "非常紧急").Replace("2", "紧急").Replace("1", "普通");
                    // Longer text fields go through TbToLb instead of HtmlEncode.
                    Guocheng.Text = List.TbToLb(dr["Guocheng"].ToString());
                    // Result codes use the same replacement approach: 3 becomes completed, 2 in
                    // progress and 1 not handled.
                    Jieguo.Text = dr["Jieguo"].ToString().Replace("3", "处理完成").Replace("2", "处理中").Replace("1", "未处理");
                    Fankui.Text = List.TbToLb(dr["Fankui"].ToString());
                    Huifang.Text = List.TbToLb(dr["Huifang"].ToString());
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    Shijian.Text = dr["Shijian"].ToString();
                    // The text "1900/1/1 0:00:00" is treated as "no end time" and shown as
                    // unfinished; the same text decides the branch below.
                    JieshuSj.Text = dr["JieshuSj"].ToString().Replace("1900/1/1 0:00:00", "未完成");
                    if (dr["JieshuSj"].ToString() != "1900/1/1 0:00:00")
                    {
                        // The time taken is the end time minus the start time, both parsed back
                        // from their text; for example, a gap of an hour and a half gives 5400
                        // total seconds for ShowDateTime to format.
                        TimeSpan ts10 = DateTime.Parse(dr["JieshuSj"].ToString()) - DateTime.Parse(dr["Shijian"].ToString());

                        Yongshi.Text = List.ShowDateTime(ts10.TotalSeconds);
                    }
                    else
                    {
                        Yongshi.Text = "未完成";
                    }
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // Edit opens the update page for the same id, which is passed through GetFormatStr.
            Response.Redirect("TouSu_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string sql = "  Delete from qp_crm_TouSu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // Zhuti was set in Page_Load after view state tracking began, so on this postback it
            // still holds the encoded subject that goes into the log text.
            List.InsertLog("删除客户投诉[" + Zhuti.Text + "]", "客户投诉");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");


        }
    }
}
