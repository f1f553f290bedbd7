/*
 * Shows one row of qp_crm_CaiGouMx, chosen by the id in the query string, as read-only labels.
 * Page_Load checks the session first and fills the labels only on the first request. The edit
 * button forwards the same id to CaiGouMx_update.aspx. The delete button removes the row by that
 * id, logs it using the product name label, and closes the window. QuanXianVis decides whether
 * each button is visible, based on the session's perstr value.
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
namespace mivetia.CGGL.CaiGou
{
    public class CaiGouMx_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label CgName;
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
        protected TextBox CgId;
        protected TextBox CpId;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);//实例化一个下拉操作类
            if (Session["username"] == null)
            {
                // If no user name is in the session, a script alert sends the parent window to the
                // login page, and the response ends here.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                // The return keeps the rest of Page_Load from running once the timeout script has
                // been written.
                return;
            }
            #region 第一次页面加载时的选项

            if (!Page.IsPostBack)
            {
                List.QuanXianVis(UpdateData, "eeee2d", Session["perstr"].ToString());
                List.QuanXianVis(DelData, "eeee2e", Session["perstr"].ToString());
                // The postback happens only if the client function zx() returns true, so a false
                // result means DelData_Click never runs.
                DelData.Attributes.Add("onclick", "javascript:return zx();");
                string sqlstr;
                SqlDataReader dr;//定义一个阅读器

                sqlstr = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sqlstr);
                // The reader is checked for null both before it is read and before it is closed,
                // so a failed query leaves the labels empty and nothing is closed.
                if (dr != null)
                    if (dr.Read())
                    {
                        // The stored CgId is shown raw in the CgId box, while the label gets
                        // whatever TypeCodecrm returns for the Zhuti field of qp_crm_CaiGou.
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Danjia.Text = dr["Danjia"].ToString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        Zhekou.Text = dr["Zhekou"].ToString();
                        Zongjia.Text = dr["Zongjia"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Each stored code is replaced by its text, so "2" shows as 已交付. None of
                        // the replacement texts contain digits, so later Replace calls leave
                        // earlier results untouched.
                        JfJL.Text = dr["JfJL"].ToString().Replace("1", "未交付").Replace("2", "已交付").Replace("3", "不提醒").Replace("4", "意外终止");
                        Realname.Text = dr["Realname"].ToString();
                        // DateTime.Parse followed by ToShortDateString drops the time part and
                        // formats the date for the current culture.
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                    }
                if (dr != null)
                    dr.Close();
            }
            #endregion
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            //删除数据
            string sqlstr = "  Delete from qp_crm_CaiGouMx  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sqlstr);
            // On this postback CpName.Text is not reloaded. It holds the text set on the first
            // load, which the label keeps across postbacks.
            List.InsertLog("删除交付计划[" + CpName.Text + "]", "采购订单");//调用插入系统日志方法
            Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>");
        }
    }
}
