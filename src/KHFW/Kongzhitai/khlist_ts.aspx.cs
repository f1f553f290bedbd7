/*
 * Shows the complaints already recorded for the customer given by the query-string id, and lets
 * the user add a new one. Page_Load checks the session. On first load only, it pre-fills the time,
 * handler name, customer name and id, binds the category list and builds one link per existing
 * complaint in Label1. Button1_Click inserts a qp_crm_TouSu row from the posted fields with an
 * empty end time, logs it and reloads the page for the same customer, so the new complaint appears
 * in the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.KHFW.Kongzhitai
{
    public partial class khlist_ts : System.Web.UI.Page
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
                BindAttribute();
                // Session["realname"] is read with ToString, so it must be set whenever username
                // is, or the load throws.
                Shijian.Text = DateTime.Now.ToString();
                Jiedai.Text = Session["realname"].ToString();
                // The customer name is looked up from the raw query id; a missing id throws here.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                String SqlStr;
                // Fenlei gets qp_crm_DataFile rows of type 21 that are not flagged deleted.
                SqlStr = "select * from qp_crm_DataFile where type=21 and ifdel=0";
                list.Bind_DropDownList_kong(Fenlei, SqlStr, "id", "Name");
                // KhId is passed through GetFormatStr before being quoted into the filter.
                string strSql = "select id,Zhuti from qp_crm_TouSu where KhId='" + List.GetFormatStr(KhId.Text) + "'";
                System.Data.SqlClient.SqlDataReader dr = List.GetList(strSql);
                // The null test covers GetList returning no reader; with no matching rows, nothing
                // is appended to Label1.
                while (dr != null && dr.Read())
                {
                    // Each complaint adds a line break, an icon and a link to its detail page; the
                    // id is URL-encoded and the subject HTML-encoded so stored text cannot break
                    // the markup.
                    Label1.Text = Label1.Text + "<br><img src=\"/images/1.png\">&nbsp;<a href='../TouSu/TouSu_show.aspx?id=" + HttpUtility.UrlEncode(dr["id"].ToString()) + "' class=LinkLine>" + HttpUtility.HtmlEncode(dr["Zhuti"].ToString()) + "</a>";
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // JieshuSj is written as an empty string, so a new complaint starts without an end
            // time; the result and severity come straight from the radio lists.
            String SqlStr = "insert into qp_crm_TouSu " +
                        "(KhId,Zhuti,Jiedai,Fenlei,Miaoshu," +
                        "Shijian,Toushuren,Chengdu,Guocheng,Jieguo," +
                        "JieshuSj,Fankui,Huifang,Beizhu," +
                        "Username,Realname) values ('" + List.GetFormatStr(KhId.Text) + "'," +
                        "'" + List.GetFormatStr(Zhuti.Text) + "'," +
                        "'" + List.GetFormatStr(Jiedai.Text) + "'," +
                        "'" + Fenlei.SelectedValue + "'," +
                        "'" + List.GetFormatStr(Miaoshu.Text) + "'," +
                        "'" + List.GetFormatStr(Shijian.Text) + "'," +
                        "'" + List.GetFormatStr(Toushuren.Text) + "'," +
                        "'" + Chengdu.SelectedValue  + "'," +
                        "'" + List.GetFormatStr(Guocheng.Text) + "'," +
                        "'" + Jieguo.SelectedValue + "'," +
                        "'','" + List.GetFormatStr(Fankui.Text) + "'," +
                        "'" + List.GetFormatStr(Huifang.Text) + "'," +
                        "'" + List.GetFormatStr(Beizhu.Text) + "'," +
                        "'" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "'," +
                        "'" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "')";
            List.ExeSql(SqlStr);
            // Logged after the insert, with the subject in the message.
            List.InsertLog("新增投诉处理[" + Zhuti.Text + "]", "投诉处理");
            // Reloading with the same URL-encoded id shows the new complaint in Label1.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='khlist_ts.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"].ToString()) + "'</script>");
        }
    }
}
