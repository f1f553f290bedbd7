/*
 * Shows one fee record, chosen by the query-string id, as read-only labels, but only to the
 * logged-in user who owns its customer. The page load first checks the session, then on the first
 * request reads the row through the shared Db helper and fills the labels, resolving customer and
 * category ids to names.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
namespace mivetia.KHGZ.FeiYong
{
    public partial class FeiYong_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session username, a script alert sends the parent window to /main_d.aspx,
            // and Response.End stops the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Labels are filled only on the first request, so postbacks do not query again.
                if (!Page.IsPostBack)
                {
                    // The subquery limits results to non-deleted customers owned by the session
                    // user, so another user's id yields no row and the labels stay empty.
                    string strsql = "select * from qp_crm_FeiYong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'" +
                        " and KhId in (select id from qp_crm_Customer where IfDel=0 and Username=@user)";
                    SqlDataReader dr = List.GetList(strsql, "@user", Convert.ToString(Session["username"]));
                    if (dr != null && dr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        // Shijian and NowTimes must hold parseable dates, because an empty value
                        // makes DateTime.Parse throw.
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                        KhId.Text = dr["KhId"].ToString();
                        jine.Text = dr["jine"].ToString();
                        Piaoshu.Text = dr["Piaoshu"].ToString();
                        Leibie.Text = List.TypeCode("qp_crm_DataFile", dr["Leibie"].ToString());
                        Yongtu.Text = HttpUtility.HtmlEncode(dr["Yongtu"].ToString());
                        Beizhu.Text = HttpUtility.HtmlEncode(dr["Beizhu"].ToString());
                        // Status codes 1, 2 and 3 become their approval labels. Replace acts on
                        // every occurrence, so a value such as "12" would turn into two labels.
                        Zhuangtai.Text = HttpUtility.HtmlEncode(dr["Zhuangtai"].ToString().Replace("1", "等待审批").Replace("2", "通过审批").Replace("3", "拒绝审批"));
                        SpRealname.Text = HttpUtility.HtmlEncode(dr["SpRealname"].ToString());
                        Realname.Text = HttpUtility.HtmlEncode(dr["Realname"].ToString());
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();


                    }
                    // The reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }

    }
}
