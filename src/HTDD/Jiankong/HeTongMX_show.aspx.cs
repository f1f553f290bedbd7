/*
 * Shows one order line item read-only to a supervising user. On the first load with a session, it
 * reads the row whose id is in the query string, but only if that row's contract belongs to a
 * non-deleted customer whose owner is in the comma-separated list of users the current user
 * monitors. Names for the contract and product are looked up by id, codes and dates become display
 * text, and the reader is closed afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.HTDD.Jiankong
{
    public class HeTongMX_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected Label CpName;
        protected Label ShijianJh;
        protected Label JfJL;
        protected Label Danjia;
        protected Label Shuliang;
        protected Label Zhekou;
        protected Label Zongjia;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox HtDd;
        protected TextBox CpId;
        protected TextBox CpIdS;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a login name in the session, nothing is queried and the parent window is
            // sent back to the main page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the response here so the data-binding branch never runs for an expired
                // session.
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // Wrapping both sides in commas makes CHARINDEX match whole names only: owner
                    // "li" is found as ",li," in ",wang,li," but not in ",lim,". The current user
                    // is passed as the @user parameter.
                    string sql = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'"
                        + " and HtDd in (select D.id from [qp_crm_HeTong] as [D] inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@user)+',') > 0)";

                    System.Data.SqlClient.SqlDataReader dr = List.GetList(sql, "@user", Convert.ToString(Session["username"]));
                    if (dr != null)
                    {
                        // Only the first row is bound; with no matching row every label stays
                        // empty.
                        if (dr.Read())
                        {
                            //绑定合同
                            HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                            HtDd.Text = dr["HtDd"].ToString();
                            //绑定产品
                            CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                            CpId.Text = dr["CpId"].ToString();
                            CpIdS.Text = dr["CpId"].ToString();
                            // Dates are reformatted as short dates in the server's current
                            // culture.
                            ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                            //绑定单价
                            Danjia.Text = dr["Danjia"].ToString();
                            //绑定数量
                            Shuliang.Text = dr["Shuliang"].ToString();
                            //绑定折扣
                            Zhekou.Text = dr["Zhekou"].ToString();
                            //绑定总价
                            Zongjia.Text = dr["Zongjia"].ToString();
                            //绑定备注
                            Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                            //绑定交付记录
                            JfJL.Text = dr["JfJL"].ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止");
                            //绑定录入人
                            Realname.Text = dr["Realname"].ToString();
                            //绑定录入时间
                            NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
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
    }
}
