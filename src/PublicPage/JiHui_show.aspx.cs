/*
 * Shows one qp_crm_JiHui record, picked by the id query-string value, as read-only labels. Edit
 * and delete buttons are shown or hidden by QuanXianVis, using the session's perstr. Lookup
 * columns are turned into display names with TypeCode against the customer and data-file tables.
 * Delete removes the row, logs it with the displayed subject and closes the window. Edit redirects
 * to JiHui_update.aspx with the same id.
 */
namespace mivetia.PublicPage
{
    using ixvetro.Public;
    using System;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class JiHui_show : Page
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label Jieduan;
        protected Label Jine;
        protected Label Keneng;
        protected Label KhName;
        protected Label Laiyuan;
        protected Label NowTimes;
        protected Label QdRiqi;
        protected Label Realname;
        protected Label Shijian;
        protected TextBox JieduanId;
        protected TextBox KhId;
        protected Label Tigongren;
        protected Label Xuqiu;
        protected Label Zhuti;
        protected Label Zhuangtai;
        protected Label Beizhu;
        protected Button DelData;
        protected Button UpdateData;
        private Db List = new Db();
        private BindDrowDownList list = null;

        protected void DelData_Click(object sender, EventArgs e)
        {
            // Deletes by the same id the page was opened with. The id comes from the query string
            // again rather than from anything stored on the page.
            string cmdText = "  Delete from qp_crm_JiHui  where id='" + this.List.GetFormatStr(this.Request.QueryString["id"]) + "'";
            this.List.ExeSql(cmdText);
            // The log text uses Zhuti.Text, which on this postback still holds the subject shown
            // when the page was loaded.
            this.List.InsertLog("删除销售机会[" + this.Zhuti.Text + "]", "销售机会");
            base.Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.list = new BindDrowDownList(this.List);
            if (base.Session["username"] == null)
            {
                base.Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                base.Response.End();
            }
            else if (!base.IsPostBack)
            {
                this.List.QuanXianVis(this.UpdateData, "bbbb3d", base.Session["perstr"].ToString());
                this.List.QuanXianVis(this.DelData, "bbbb3e", base.Session["perstr"].ToString());
                // The zx script's return value decides whether the delete postback happens at all.
                this.DelData.Attributes.Add("onclick", "javascript:return zx();");
                string cmdText = "select * from qp_crm_JiHui where id='" + this.List.GetFormatStr(this.Request.QueryString["id"]) + "'";
                SqlDataReader reader = this.List.GetList(cmdText);
                if ((reader != null) && reader.Read())
                {
                    // KhName shows the customer's display name, while the hidden KhId box keeps
                    // the raw id.
                    this.KhName.Text = this.List.TypeCode("qp_crm_Customer", reader["KhId"].ToString());
                    this.KhId.Text = reader["KhId"].ToString();
                    // DateTime.Parse throws on an empty or unparseable Shijian, and nothing here
                    // catches it. The same applies to QdRiqi and NowTimes.
                    this.Shijian.Text = DateTime.Parse(reader["Shijian"].ToString()).ToShortDateString();
                    this.Zhuti.Text = reader["Zhuti"].ToString();
                    this.Laiyuan.Text = this.List.TypeCode("qp_crm_DataFile", reader["Laiyuan"].ToString());
                    this.Tigongren.Text = reader["Tigongren"].ToString();
                    this.Xuqiu.Text = reader["Xuqiu"].ToString();
                    this.QdRiqi.Text = DateTime.Parse(reader["QdRiqi"].ToString()).ToShortDateString();
                    this.Jine.Text = reader["Jine"].ToString();
                    this.Jieduan.Text = this.List.TypeCode("qp_crm_DataFile", reader["Jieduan"].ToString());
                    this.Keneng.Text = reader["Keneng"].ToString();
                    // Status codes become words by chained text replacement. For example, "2"
                    // shows as 成功 and "5" shows as 失效.
                    this.Zhuangtai.Text = reader["Zhuangtai"].ToString().Replace("1", "跟踪").Replace("2", "成功").Replace("3", "失败").Replace("4", "搁置").Replace("5", "失效");
                    this.Beizhu.Text = reader["Beizhu"].ToString();
                    // JieduanId keeps the raw stage id next to the Jieduan label's display name.
                    this.JieduanId.Text = reader["Jieduan"].ToString();
                    this.Realname.Text = reader["Realname"].ToString();
                    this.NowTimes.Text = DateTime.Parse(reader["NowTimes"].ToString()).ToShortDateString();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("JiHui_update.aspx?id=" + this.List.GetFormatStr(this.Request.QueryString["id"]) + "");
        }
    }
}
