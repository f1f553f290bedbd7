/*
 * Shows one row of qp_crm_ScHuodong, picked by the id query-string value, in read-only labels.
 * Without a username in the session, the page alerts, sends the parent window to /main_d.aspx and
 * ends the response. Otherwise the first request reads the row through List, fills the labels and
 * closes the reader.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.ShiChang.ScHuodong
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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sql = "";
                    SqlDataReader dr;
                    sql = "select * from qp_crm_ScHuodong where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    dr = List.GetList(sql);
                    // If GetList returns null or finds no row, the labels keep their markup text.
                    if (dr!=null)
                    {
                        if (dr.Read())
                        {
                            Zhuti.Text = dr["Zhuti"].ToString();
                            // LeiXing shows TypeCode's result for the stored id, not the id
                            // itself.
                            LeiXing.Text = List.TypeCode("qp_crm_DataFile", dr["LeiXing"].ToString());
                            Fuzeren.Text = dr["Fuzeren"].ToString();
                            Feiyong.Text = dr["Feiyong"].ToString();
                            Didian.Text = dr["Didian"].ToString();
                            // The value is parsed and printed as a short date, and a date that
                            // prints as "1900/1/1" becomes an empty string. This match works only
                            // when the server culture's short format gives exactly that text.
                            Shijian.Text = System.DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString().Replace("1900/1/1", "");
                            // The long text columns from Jihua to Beizhu all go through TbToLb
                            // before display.
                            Jihua.Text = List.TbToLb(dr["Jihua"].ToString());
                            QingKuan.Text = List.TbToLb(dr["QingKuan"].ToString());
                            Zongjie.Text = List.TbToLb(dr["Zongjie"].ToString());
                            PingGu.Text = List.TbToLb(dr["PingGu"].ToString());
                            Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                        }
                    }
                    // The reader is closed even when no row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                  
                }
            }
        }
        private ixvetro.Public.Db List = new ixvetro.Public.Db();  
    }
}
