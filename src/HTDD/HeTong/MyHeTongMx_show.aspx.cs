/*
 * Shows one qp_crm_DingDanMx line read-only. On the first GET, each action button is passed to
 * QuanXianVis with its own code and the session's perstr, and the row's fields are copied into
 * labels. UpdateData hands the same id to MyHeTongMx_update.aspx. DelData removes the row, logs
 * the product name and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    /// <summary>
    /// 查看合同明细
    /// </summary>
    public partial class MyHeTongMx_show : System.Web.UI.Page
    {
        private Db List = new Db();
        private BindDrowDownList list = null;

        protected void Page_Load(object sender, System.EventArgs e)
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
                    // Session["perstr"] is read with ToString, so a session that has username but
                    // no perstr throws here.
                    List.QuanXianVis(UpdateData, "cccc2d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "cccc2e", Session["perstr"].ToString());
                    // The delete posts back only when the client function zx returns true.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");

                    //合同明细信息
                    string str = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(str);
                    if (dr != null && dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();

                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        // CpId and CpIdS both receive the same product key.
                        CpIdS.Text = dr["CpId"].ToString();

                        ShijianJh.Text = System.DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Danjia.Text = dr["Danjia"].ToString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        Zhekou.Text = dr["Zhekou"].ToString();
                        Zongjia.Text = dr["Zongjia"].ToString();
                        // Only the note passes through TbToLb; the other fields are shown as
                        // stored.
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                        // Each Replace works on substrings, one digit at a time. For example, "2"
                        // becomes 已交付, and a value "12" would become 未交付已交付. The replacement texts
                        // contain no digits, so a later Replace never rewrites an earlier result.
                        JfJL.Text = dr["JfJL"].ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止");
                        Realname.Text = dr["Realname"].ToString();
                        // An empty NowTimes makes DateTime.Parse throw.
                        NowTimes.Text = System.DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();

                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }

                }
            }
        }
        protected void UpdateData_Click(object sender, System.EventArgs e)
        {
            // Response.Redirect ends this request, so nothing runs after it.
            Response.Redirect("MyHeTongMx_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, System.EventArgs e)
        {
            // Only qp_crm_DingDanMx is touched. Any qp_crm_HeTongJF rows that MyHeTongMx_jilu
            // inserted for this line stay in place.
            string strDel = "  Delete from qp_crm_DingDanMx  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(strDel);
            // CpName still holds the product name from the first load through view state.
            List.InsertLog("删除交付计划[" + CpName.Text + "]", "合同/订单");
            Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>");
        }

    }
}
