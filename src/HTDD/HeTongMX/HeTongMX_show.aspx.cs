/*
 * Read-only view of one qp_crm_DingDanMx line chosen by the id query value, loaded on first
 * request. The contract subject and the product name are looked up by id through TypeCodecrm. The
 * raw ids are also kept in text boxes, with CpId written to both CpId and CpIdS.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.HTDD.HeTongMX
{
    public partial class HeTongMX_show : System.Web.UI.Page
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
            }
            else
            {
                if (!IsPostBack)
                {
                    string sql = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        CpIdS.Text = dr["CpId"].ToString();
                        // The stored date is reformatted as a culture-dependent short date. An
                        // empty value makes DateTime.Parse throw.
                        ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Danjia.Text = dr["Danjia"].ToString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        Zhekou.Text = dr["Zhekou"].ToString();
                        Zongjia.Text = dr["Zongjia"].ToString();
                        // Beizhu goes through TbToLb before it is placed in the label, so the text
                        // is not shown exactly as stored.
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                        // The delivery codes 1 to 4 map to text one character at a time. Since no
                        // label contains a digit, the order of the Replace calls does not change
                        // the result for a single code.
                        JfJL.Text = dr["JfJL"].ToString().Replace("1","未交付").Replace("2","已交付").Replace("3","不提醒").Replace("4","意外终止");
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
