/*
 * Shows one purchase invoice from qp_crm_Fapiao, chosen by the id query-string value, as read-only
 * labels. On the first load it reads the row, looks up the purchase subject and the type name
 * through Db, turns the payment code into text, and closes the reader.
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

namespace mivetia.Fenxi.Caigou
{
    public class Fapiao_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label CgName;
        protected Label Neirong;
        protected Label Leixing;
        protected Label Jine;
        protected Label Haoma;
        protected Label Riqi;
        protected Label Qici;
        protected Label JingShouren;
        protected Label Huikuan;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox CgId;

        private Db List = new Db();
        //定义绑定控件类
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //初始化绑定控件类
            list = new BindDrowDownList(List);
            // A missing session username ends the request with a login-timeout alert that sends
            // the parent window to the main page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // If no row matches the id, Read returns false and every label keeps its
                    // markup text.
                    string Create_Sql = "select * from qp_crm_Fapiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Create_Sql);
                    if (dr != null && dr.Read())
                    {
                        // The purchase subject is looked up by CgId, and the raw id is also kept
                        // in the CgId text box.
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        Neirong.Text = dr["Neirong"].ToString();
                        // Riqi and NowTimes must hold parseable dates, because an empty value
                        // makes DateTime.Parse throw. Only the short date part is shown.
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                        Jine.Text = dr["Jine"].ToString();
                        Haoma.Text = dr["Haoma"].ToString();
                        Qici.Text = dr["Qici"].ToString();
                        JingShouren.Text = dr["JingShouren"].ToString();
                        // Huikuan code 1 becomes unpaid (未付款) and 2 becomes paid (已付款). These are
                        // character replaces, so other text passes through unchanged.
                        Huikuan.Text = dr["Huikuan"].ToString().Replace("1", "未付款").Replace("2", "已付款");
                        Beizhu.Text = dr["Beizhu"].ToString();
                        Realname.Text = dr["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }

    }
}
