/*
 * Shows one competitor record, chosen by the query-string id, as read-only labels, after sending
 * users whose session has expired back to the main page. The customer and capability ids are
 * turned into display names through the helper's TypeCode lookup, and the long text fields go
 * through TbToLb. Nothing is reloaded on postback, so the labels keep their first values.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.PublicPage
{
    public partial class DuiShou_show1 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            ////*************判断登陆超时*************
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {

                string Sql;
               
                //绑定修改数据
                Sql = "select * from qp_crm_DuiShou where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                // When no row matches, the labels stay empty and no message is shown, unlike pages
                // that alert and close.
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    Mingcheng.Text = dr["Mingcheng"].ToString();
                    Baojia.Text = dr["Baojia"].ToString();
                    Nengli.Text = List.TypeCode("qp_crm_DataFile", dr["Nengli"].ToString());
                    Chanpin.Text = List.TbToLb(dr["Chanpin"].ToString());
                    Youshi.Text = List.TbToLb(dr["Youshi"].ToString());
                    Lieshi.Text = List.TbToLb(dr["Lieshi"].ToString());
                    Celue.Text = List.TbToLb(dr["Celue"].ToString());
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    Realname.Text = dr["Realname"].ToString();
                    // A null NowTimes becomes an empty string, and DateTime.Parse throws on that.
                    NowTimes.Text = System.DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();



                }
                // The reader is closed whether or not a row was found.
                if (dr != null)
                {
                    dr.Close();
                }
           }
        }
    }
}
