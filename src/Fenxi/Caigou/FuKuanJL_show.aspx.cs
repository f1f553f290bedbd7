/*
 * Shows one payment record from qp_crm_FuKuanJL, chosen by the id query parameter, as read-only
 * labels. On the first request, Page_Load reads the first matching row. It turns code columns into
 * display text through List.TypeCodecrm and List.TypeCode, formats the two date columns as short
 * dates, and then closes the reader. An expired session stops the page before any query, and
 * nothing is loaded on postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.Fenxi.Caigou
{
    public class FuKuanJL_show : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label CgName;
        protected System.Web.UI.WebControls.Label HuikuanRq;
        protected System.Web.UI.WebControls.Label Qici;
        protected System.Web.UI.WebControls.Label Jine;
        protected System.Web.UI.WebControls.Label WbBeizhu;
        protected System.Web.UI.WebControls.Label Fapiao;
        protected System.Web.UI.WebControls.Label Fangshi;
        protected System.Web.UI.WebControls.Label Fenlei;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox CgId;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // The id goes through List.GetFormatStr before it is placed inside the quoted
                    // SQL literal.
                    string mysql = "select * from qp_crm_FuKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader sdr = List.GetList(mysql);
                    // A null reader and an empty result are handled the same way: every label
                    // keeps its markup default.
                    if (sdr != null && sdr.Read())
                    {
                        // CgId is passed with "Zhuti" and "qp_crm_CaiGou" to TypeCodecrm to get
                        // the displayed name, while the raw id is kept in the CgId text box.
                        this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou",sdr["CgId"].ToString());
                        this.CgId.Text = sdr["CgId"].ToString();
                        // DateTime.Parse uses the server culture and throws on a DBNull column,
                        // because that converts to an empty string. The exception ends the page.
                        this.HuikuanRq.Text = DateTime.Parse(sdr["HuikuanRq"].ToString()).ToShortDateString();
                        this.Qici.Text = sdr["Qici"].ToString();
                        this.Jine.Text = sdr["Jine"].ToString();
                        this.WbBeizhu.Text = sdr["WbBeizhu"].ToString();
                        // Each code digit is replaced in turn. The replacement labels contain no
                        // digits, so a later Replace never rewrites an earlier result. For
                        // example, "2" becomes 是 and "3" becomes 无需开票.
                        this.Fapiao.Text = sdr["Fapiao"].ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票");
                        this.Fenlei.Text = List.TypeCode("qp_crm_DataFile", sdr["Fenlei"].ToString());
                        this.Fangshi.Text = List.TypeCode("qp_crm_DataFile", sdr["Fangshi"].ToString());
                        this.Beizhu.Text = sdr["Beizhu"].ToString();
                        this.Realname.Text = sdr["Realname"].ToString();
                        this.NowTimes.Text = DateTime.Parse(sdr["NowTimes"].ToString()).ToShortDateString();
                      
                    }
                    // The reader is closed whether or not a row was found.
                    if (sdr != null)
                    {
                        sdr.Close();
                    }
            
                }
            }
        }
        
    }
    }
