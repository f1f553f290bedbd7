/*
 * Shows one qp_crm_KaiPiao record, chosen by the query-string id, and follows the same flow as the
 * other show pages. On the first request the update and delete buttons go through QuanXianVis with
 * this page's own codes. The row's fields are then copied into labels: HtDd and Leixing are turned
 * into text by lookups, dates are shortened and the Huikuan code is mapped. Update redirects to
 * KaiPiao_update.aspx. Delete removes the row, logs the deletion and closes the window.
 */
using System;
using ixvetro.Public;
using System.Data.SqlClient;
using mivetia;

namespace mivetia.HTDD.HeTong
{
    public class KaiPiao_show : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button UpdateData;
        protected System.Web.UI.WebControls.Button DelData;
        protected System.Web.UI.WebControls.Label HtDdName;
        protected System.Web.UI.WebControls.Label Neirong;
        protected System.Web.UI.WebControls.Label Leixing;
        protected System.Web.UI.WebControls.Label Jine;
        protected System.Web.UI.WebControls.Label Haoma;
        protected System.Web.UI.WebControls.Label Riqi;
        protected System.Web.UI.WebControls.Label Qici;
        protected System.Web.UI.WebControls.Label JingShouren;
        protected System.Web.UI.WebControls.Label Huikuan;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox HtDd;

        private Db List = new Db();
        private BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // The timeout alert plus Response.End ends the request here, so no permission or data
            // code runs without a session user.
            if ((Session["username"] == null))
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {//明细权限
                    // These permission codes differ from the ones on the HuiKuanJH page, so each
                    // record type is gated on its own.
                    List.QuanXianVis(UpdateData, "cccc6d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "cccc6e", Session["perstr"].ToString());
                    // The client function zx must return true for the delete postback to reach
                    // DelData_Click.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");
                	String sql;
		            sql = "select * from qp_crm_KaiPiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    // If no row matches, every label stays empty while the buttons keep the
                    // visibility set above.
                    if ((dr != null) && dr.Read())
                        {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());//合同编号1
                        HtDd.Text = dr["HtDd"].ToString();
                        Neirong.Text = dr["Neirong"].ToString();//内容2
                        Riqi.Text = Convert.ToDateTime(dr["Riqi"].ToString()).ToShortDateString();//日期3
                        // Leixing holds a code, which TypeCode resolves against qp_crm_DataFile
                        // before display.
                        Leixing.Text = List.TypeCode("qp_crm_DataFile",dr["Leixing"].ToString());//文件类型4
                        Jine.Text = dr["Jine"].ToString();//金额5
                        Haoma.Text = dr["Haoma"].ToString();//号码6
                        Qici.Text = dr["Qici"].ToString();//期次7
                        JingShouren.Text = dr["JingShouren"].ToString();//经办人8
                        // Only the codes 1 and 2 are mapped; any other value is shown as stored.
                        Huikuan.Text = dr["Huikuan"].ToString().Replace("1","未回款").Replace("2","已回款");//是否回款9
                        Beizhu.Text = dr["Beizhu"].ToString();
                      
                        Realname.Text = dr["Realname"].ToString();//录入人10
                        // NowTimes must be a valid date, or Convert.ToDateTime throws a
                        // FormatException.
                        NowTimes.Text = Convert.ToDateTime(dr["NowTimes"].ToString()).ToShortDateString();//录入时间11
                    }
                    // The reader is closed on both paths, found or not.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }


        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The id is passed through GetFormatStr again before it is placed in the redirect URL.
            Response.Redirect("KaiPiao_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            // The row to delete comes from the query string of the posted-back URL.
            string sql = "  Delete from qp_crm_KaiPiao  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // The log entry is written after the delete, and then the alert closes the window.
            List.InsertLog("删除开票记录", "合同/订单");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }
    }
}
