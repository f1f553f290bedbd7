/*
 * Shows one qp_crm_HeTongJF record, chosen by the id query-string value, in read-only controls. It
 * shows the record only when its HtDd contract belongs to a non-deleted customer whose Username is
 * in the RyUsername list that qp_crm_JianKong holds for the session user as ZgUsername. Page_Load
 * checks the session first, then on first load runs one query and copies the row into the
 * controls.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.HTDD.Jiankong
{
    public class HeTongJF_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label CpName;
        protected Label ShijianJh;
        protected Label Shuliang;
        protected Label Jieshouren;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox HtDd;
        protected TextBox CpId;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, including postbacks and the timeout path.
            list = new BindDrowDownList(List); 
            if (Session["username"] == null)
            {
                // Response.End stops the request here, so no query runs without a session user.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Postbacks skip the query.
                if (!this.Page.IsPostBack)
                {

                    // Both sides get commas so only whole names match: for RyUsername "ann,bob",
                    // ",bo," is absent from ",ann,bob," but ",bob," is present.
                    string strSql = "select * from qp_crm_HeTongJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'"
                        + " and HtDd in (select D.id from [qp_crm_HeTong] as [D] inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@user)+',') > 0)";
                    SqlDataReader reader = List.GetList(strSql, "@user", Convert.ToString(Session["username"]));
                    // With no matching row, every control stays empty.
                    if (reader != null && reader.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", reader["HtDd"].ToString());
                        // The raw ids go into TextBoxes, while the labels show the looked-up
                        // names.
                        HtDd.Text = reader["HtDd"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader["CpId"].ToString());
                        CpId.Text = reader["CpId"].ToString();
                        ShijianJh.Text = DateTime.Parse(reader["ShijianJh"].ToString()).ToShortDateString();
                        // Label.Text renders as raw HTML, so free-text columns are encoded first.
                        Shuliang.Text = HttpUtility.HtmlEncode(reader["Shuliang"].ToString());
                        Jieshouren.Text = HttpUtility.HtmlEncode(reader["Jieshouren"].ToString());
                        Beizhu.Text = HttpUtility.HtmlEncode(reader["Beizhu"].ToString());
                        Realname.Text = HttpUtility.HtmlEncode(reader["Realname"].ToString());
                        NowTimes.Text = DateTime.Parse(reader["NowTimes"].ToString()).ToShortDateString();

                    }
                    // Checked because GetList may return null.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

            }
        }

    }
}
