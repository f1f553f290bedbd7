/*
 * Shows one purchase detail row, chosen by the id query-string parameter, as read-only labels. It
 * loads only on the first request after the session check. The purchase subject and product name
 * are looked up from their ids through List.TypeCodecrm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace mivetia.CGGL.Jiankong
{
    public partial class CaiGouMx_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {

                // If no row matches, the labels keep their markup defaults.
                string Sqlread = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader Rse = List.GetList(Sqlread);
                if (Rse != null && Rse.Read())
                {
                    this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", Rse["CgId"].ToString());
                    this.CgId.Text = Rse["CgId"].ToString();
                    this.CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", Rse["CpId"].ToString());
                    this.CpId.Text = Rse["CpId"].ToString();
                    // Expects non-null ShijianJh and NowTimes, because DateTime.Parse throws on
                    // the empty text a null column gives.
                    ShijianJh.Text = DateTime.Parse(Rse["ShijianJh"].ToString()).ToShortDateString();
                    Danjia.Text = Rse["Danjia"].ToString();
                    Shuliang.Text = Rse["Shuliang"].ToString();
                    Zhekou.Text = Rse["Zhekou"].ToString();                    
                    Zongjia.Text = Rse["Zongjia"].ToString();
                    Beizhu.Text = Rse["Beizhu"].ToString();
                    // The chained Replace turns status codes 1 to 4 into display text. It works on
                    // the whole string, so a value like "12" would become two labels joined
                    // together.
                    JfJL.Text = Rse["JfJL"].ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止");
                    Realname.Text = Rse["Realname"].ToString();
                    NowTimes.Text = DateTime.Parse(Rse["NowTimes"].ToString()).ToShortDateString();                   
                }
                // The reader is closed whether or not a row was read.
                if (Rse != null)
                {
                    Rse.Close();
                }
            }
        }
       
    }
}
