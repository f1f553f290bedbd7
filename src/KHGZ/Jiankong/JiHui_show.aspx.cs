/*
 * Shows one qp_crm_JiHui record, chosen by the id query value, as read-only labels on first load.
 * The KhId, Laiyuan and Jieduan values are passed with a table name to List.TypeCode, and the
 * returned text is displayed. The raw KhId and Jieduan values are also kept in the KhId and
 * JieduanId text boxes. Free-text fields are HTML-encoded before display. Without a session
 * username the request ends with an alert script.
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

namespace mivetia.KHGZ.Jiankong
{
    public class JiHui_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Zhuti;
        protected Label KhName;
        protected Label Shijian;
        protected Label Laiyuan;
        protected Label Tigongren;
        protected Label Xuqiu;
        protected Label QdRiqi;
        protected Label Jine;
        protected Label Jieduan;
        protected Label Keneng;
        protected Label Zhuangtai;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox KhId;
        protected TextBox JieduanId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;	
	
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                string curSql = "select * from qp_crm_JiHui where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader reader = List.GetList(curSql);
                // If no row is found or the reader is null, the labels stay empty and no message
                // is shown.
                if (reader != null )
                {
                    if (reader.Read())
                    {
                        // KhName shows the List.TypeCode result for qp_crm_Customer, and KhId
                        // below keeps the raw value.
                        KhName.Text = List.TypeCode("qp_crm_Customer", reader["KhId"].ToString());
                        KhId.Text = reader["KhId"].ToString(); 
                        // Shijian, QdRiqi and NowTimes all go through DateTime.Parse, which throws
                        // if a value is empty or not a date.
                        Shijian.Text = DateTime.Parse(reader["Shijian"].ToString()).ToShortDateString();
                        Zhuti.Text = HttpUtility.HtmlEncode(reader["Zhuti"].ToString());
                        Laiyuan.Text = List.TypeCode("qp_crm_DataFile", reader["Laiyuan"].ToString());
                        Tigongren.Text = HttpUtility.HtmlEncode(reader["Tigongren"].ToString());
                        Xuqiu.Text = HttpUtility.HtmlEncode(reader["Xuqiu"].ToString());
                        QdRiqi.Text = DateTime.Parse(reader["QdRiqi"].ToString()).ToShortDateString();
                        Jine.Text = reader["Jine"].ToString();
                        // Jieduan shows its List.TypeCode result, and its raw value is kept in
                        // JieduanId below.
                        Jieduan.Text = List.TypeCode("qp_crm_DataFile", reader["Jieduan"].ToString());
                        Keneng.Text = HttpUtility.HtmlEncode(reader["Keneng"].ToString());
                        // Replace runs over the whole status text, so a stored 3 becomes the third
                        // label. Values outside 1 to 5 are shown as stored.
                        Zhuangtai.Text = reader["Zhuangtai"].ToString().Replace("1","跟踪").Replace("2","成功").Replace("3","失败").Replace("4","搁置").Replace("5","失效"); ;
                        Beizhu.Text = HttpUtility.HtmlEncode(reader["Beizhu"].ToString()); 
                        JieduanId.Text = reader["Jieduan"].ToString();
                        Realname.Text = reader["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(reader["NowTimes"].ToString()).ToShortDateString();
                    }
                }
                // The reader is closed in a separate check, so it is released whether or not a row
                // was read.
                if (reader != null)
                {
                    reader.Close();
                }

            }
        }
    }
}
