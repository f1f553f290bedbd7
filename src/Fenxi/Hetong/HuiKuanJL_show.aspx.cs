/*
 * Displays one repayment record from qp_crm_HuiKuanJL, chosen by the id in the query string, in
 * read-only labels. Page_Load checks the session, then on the first load reads the row once and
 * turns codes into readable text: the contract id through TypeCodecrm, the category and method ids
 * through TypeCode, and the invoice code through string replacement. When no row matches, the
 * labels keep their markup values.
 */
using System.Data.SqlClient;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.Fenxi.Hetong
{
    public partial class HuiKuanJL_show : System.Web.UI.Page
    {
        private Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // The id passes through GetFormatStr before it is placed inside the quotes.
                string Sql = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader Reader = List.GetList(Sql);
                // Both a null reader and an empty result leave the labels untouched.
                if (Reader != null && Reader.Read())
                {
                    // The contract's Zhuti text is looked up for display, while the raw contract
                    // id goes into the HtDd text box.
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", Reader["HtDd"].ToString());
                    HtDd.Text = Reader["HtDd"].ToString();
                    // An empty date value makes DateTime.Parse throw; a valid one is shown as a
                    // short date in the server culture.
                    HuikuanRq.Text = DateTime.Parse(Reader["HuikuanRq"].ToString()).ToShortDateString();
                    Qici.Text = Reader["Qici"].ToString();
                    Jine.Text = Reader["Jine"].ToString();
                    WbBeizhu.Text = Reader["WbBeizhu"].ToString();
                    // Replacements run in order over the whole string, mapping code 1, 2 and 3 to
                    // the three invoice labels, e.g. "2" becomes the yes label.
                    Fapiao.Text = Reader["Fapiao"].ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票");
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", Reader["Fenlei"].ToString());
                    Fangshi.Text = List.TypeCode("qp_crm_DataFile", Reader["Fangshi"].ToString());
                    Beizhu.Text = Reader["Beizhu"].ToString();
                    Realname.Text = Reader["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(Reader["NowTimes"].ToString()).ToShortDateString();
                }
                // The reader is closed whether or not a row was found.
                if (Reader != null) { Reader.Close(); }
            }
        }
    }
}
