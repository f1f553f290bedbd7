/*
 * Read-only view of one qp_crm_HuiKuanJL payment record chosen by id, loaded into labels on first
 * request. Linked ids become display text: the contract subject comes from TypeCodecrm on
 * qp_crm_HeTong, and the category and method come from TypeCode on qp_crm_DataFile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.HTDD.HeTong
{
    public partial class HuiKuanJL_show1 : System.Web.UI.Page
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
                    string sql = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        // The hidden-style HtDd box keeps the raw contract id next to the subject
                        // label.
                        HtDd.Text = dr["HtDd"].ToString();
                        // The stored value goes through its string form and back, and
                        // ToShortDateString uses the current culture. An empty value makes
                        // DateTime.Parse throw.
                        HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.Text = dr["Qici"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        WbBeizhu.Text = dr["WbBeizhu"].ToString();
                        // The Replace calls work on characters, not whole values. The single codes
                        // 1, 2 and 3 each become one label, and because no label contains a digit,
                        // a later Replace never rewrites an earlier one. A value such as "12"
                        // would come out as two labels run together.
                        Fapiao.Text = dr["Fapiao"].ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票");
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                        Fangshi.Text = List.TypeCode("qp_crm_DataFile", dr["Fangshi"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                       
                        Realname.Text = dr["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                    }
                    if (dr!=null)
                    {
                        dr.Close();
                    }

                }
            }
        }
    }
}
