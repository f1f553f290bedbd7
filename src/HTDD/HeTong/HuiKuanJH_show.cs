/*
 * Shows one qp_crm_HuiKuanJH record, chosen by the query-string id, as read-only labels. On the
 * first request, each of the update and delete buttons is passed to QuanXianVis with its own code
 * and the session's perstr. The record's fields are then copied into the labels, with the Huikuan
 * code turned into text. Update redirects to the edit page with the same id. Delete removes the
 * record, writes a log entry and closes the window.
 */
using System;
using ixvetro.Public;
using System.Data.SqlClient;
using mivetia;

namespace mivetia.HTDD.HeTong
{
    public class HuiKuanJH_show : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button UpdateData;
        protected System.Web.UI.WebControls.Button DelData;
        protected System.Web.UI.WebControls.Label HtDdName;
        protected System.Web.UI.WebControls.Label HuikuanRq;
        protected System.Web.UI.WebControls.Label Qici;
        protected System.Web.UI.WebControls.Label Jine;
        protected System.Web.UI.WebControls.Label WbBeizhu;
        protected System.Web.UI.WebControls.Label Huikuan;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox HtDd;

        private Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if ((Session["username"] == null))
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {//明细权限
                    // Session["perstr"] must be set; if it is null, ToString throws before the
                    // page renders.
                    List.QuanXianVis(UpdateData, "cccc4d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "cccc4e", Session["perstr"].ToString());
                    // The delete postback happens only if the client function zx returns true.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");
                	String sql;
		            sql = "select * from qp_crm_HuiKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    if ((dr != null) && dr.Read())
                        {
                        // HtDd is shown two ways: as text looked up with TypeCodecrm, and raw in a
                        // TextBox.
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());//合同编号1
                        HtDd.Text = dr["HtDd"].ToString();
                        // Both dates must hold a parseable value; an empty or null field makes
                        // Convert.ToDateTime throw a FormatException. The date is shown in the
                        // current culture's short format.
                        HuikuanRq.Text = Convert.ToDateTime(dr["HuikuanRq"].ToString()).ToShortDateString();//回款日期2
                        Qici.Text = dr["Qici"].ToString();//期次3
                        Jine.Text = dr["Jine"].ToString();//金额4
                        WbBeizhu.Text = dr["WbBeizhu"].ToString();//外部备注5
                        // The Replace calls work on substrings in sequence, so "3" becomes 不提醒,
                        // while "12" would become 未回已回. The inserted text contains no digits, so a
                        // later call never rewrites an earlier result.
                        Huikuan.Text = dr["Huikuan"].ToString().Replace("1","未回").Replace("2","已回").Replace("3","不提醒").Replace("4","意外终止");//是否回款6
                        Beizhu.Text = dr["Beizhu"].ToString();//备注7
                       
                        Realname.Text = dr["Realname"].ToString();//录入人10
                        NowTimes.Text = Convert.ToDateTime(dr["NowTimes"].ToString()).ToShortDateString();//录入时间11
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }


        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The edit page receives the same id as this page.
            Response.Redirect("HuiKuanJH_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            // Runs on a postback to the same URL, so the id still comes from the query string
            // rather than from stored state.
            string sql = "  Delete from qp_crm_HuiKuanJH  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // A log entry is added after each delete.
            List.InsertLog("删除回款计划", "合同/订单");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }
    }
}
