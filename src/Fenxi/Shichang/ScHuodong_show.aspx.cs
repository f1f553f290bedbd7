/*
 * Shows one marketing activity from qp_crm_ScHuodong, chosen by the id query-string value, in
 * read-only labels. After the session check, the row is read once on the first load. The reader is
 * closed whether or not a row was found.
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

namespace mivetia.Fenxi.Shichang
{
    public class ScHuodong_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Zhuti;
        protected Label LeiXing;
        protected Label Fuzeren;
        protected Label Feiyong;
        protected Label Didian;
        protected Label Shijian;
        protected Label Jihua;
        protected Label QingKuan;
        protected Label Zongjie;
        protected Label PingGu;
        protected Label Beizhu;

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
                string sql = "select * from qp_crm_ScHuodong where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                SqlDataReader sr = List.GetList(sql);
                // GetList's result is checked for null, and a null reader leaves every label
                // empty.
                if (sr != null)
                {
                    if (sr.Read())
                    {
                        Zhuti.Text=sr["Zhuti"].ToString();
                        // LeiXing holds a key that TypeCode looks up against qp_crm_DataFile for
                        // display.
                        LeiXing.Text = List.TypeCode("qp_crm_DataFile", sr["LeiXing"].ToString());
                        Fuzeren.Text= sr["Fuzeren"].ToString();
                        Feiyong.Text=sr["Feiyong"].ToString();
                        Didian.Text=sr["Didian"].ToString();

                        // When the short date string reads 1900-1-1, that text is removed, so the
                        // stored value shows as an empty date. Other dates appear in the server
                        // culture's short format.
                        Shijian.Text = (DateTime.Parse(sr["Shijian"].ToString()).ToShortDateString()).Replace("1900-1-1", "");
                        // The long text fields go through TbToLb, while Zhuti, Fuzeren, Feiyong
                        // and Didian are shown as read.
                        Jihua.Text=List.TbToLb(sr["Jihua"].ToString());
                        QingKuan.Text = List.TbToLb(sr["QingKuan"].ToString());
                        Zongjie.Text = List.TbToLb(sr["Zongjie"].ToString());
                        PingGu.Text = List.TbToLb(sr["PingGu"].ToString());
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
