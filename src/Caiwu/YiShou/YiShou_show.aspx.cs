/*
 * Shows one row of qp_crm_HuiKuanJL, picked by the id query-string value, in read-only labels.
 * Page_Load first checks the session. Without a username it writes a script that alerts, sends the
 * parent window to /main_d.aspx and ends the response. On the first signed-in request it reads the
 * row through the Db field List, fills each label and closes the reader. Postbacks reload nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Caiwu.YiShou
{
    public class YiShou_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label HuikuanRq;
        protected Label Qici;
        protected Label Jine;
        protected Label WbBeizhu;
        protected Label Fapiao;
        protected Label Fangshi;
        protected Label Fenlei;
        protected Label Beizhu;
        protected TextBox HtDd;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here also skips the later page events and rendering.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sql = "";
                    SqlDataReader dr;
                    sql = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    dr = List.GetList(sql);
                    // If the reader is null or has no row, every label keeps its markup default.
                    if (dr!=null)
                    {
                        if (dr.Read())
                        {
                            // The HtDd value serves two controls: TypeCodecrm gets it, with a
                            // column and a table name, to fill HtDdName, and the HtDd text box
                            // keeps the raw value.
                            HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                            HtDd.Text = dr["HtDd"].ToString();
                            // The value goes through its string form and DateTime.Parse, so
                            // ToShortDateString prints it in the server's current culture.
                            HuikuanRq.Text = System.DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                            Qici.Text = dr["Qici"].ToString();
                            Jine.Text = dr["Jine"].ToString();
                            WbBeizhu.Text = dr["WbBeizhu"].ToString();
                            // The codes are mapped by plain text replacement: "1" shows as 否, "2"
                            // as 是 and "3" as 无需开票. Any value without these digits prints
                            // unchanged.
                            Fapiao.Text = dr["Fapiao"].ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票");
                            Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                            Fangshi.Text = List.TypeCode("qp_crm_DataFile", dr["Fangshi"].ToString());
                            Beizhu.Text = dr["Beizhu"].ToString();
                        }
                    }
                    // The reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                  
                }
            }
        }
        private ixvetro.Public.Db List = new ixvetro.Public.Db();

        ixvetro.Public.BindDrowDownList list = null;
    }
}
