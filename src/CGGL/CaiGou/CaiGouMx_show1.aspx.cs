/*
 * Read-only view of one qp_crm_CaiGouMx row selected by the id query-string value. On the first
 * GET with a valid session it copies the row into labels. The purchase and product ids become
 * looked-up names and the JfJL code becomes text. Postbacks change nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouMx_show1 : System.Web.UI.Page
    {
        Db List = new Db();

        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string Tsql = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Tsql);
                    if (dr != null && dr.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        // CgId and CpId hold the raw ids beside the displayed names.
                        CgId.Text = dr["CgId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        // ShijianJh and NowTimes must hold parsable dates, because DateTime.Parse
                        // throws on an empty string from a NULL column.
                        ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Danjia.Text = dr["Danjia"].ToString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        Zhekou.Text = dr["Zhekou"].ToString();
                        Zongjia.Text = dr["Zongjia"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                        //1=未交付;2=已交付;3=不提醒;4=意外终止
                        JfJL.Text = dr["JfJL"].ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止");
                        Realname.Text = dr["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();

                    }
                    // The reader is closed whether or not a row was found. A missing id leaves
                    // every label at its markup default.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }

    }
}
