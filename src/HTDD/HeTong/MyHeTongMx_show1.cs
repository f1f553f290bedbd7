/*
 * Shows one qp_crm_DingDanMx row, chosen by the query-string id, read-only. On the first request
 * with a session user, the row's fields are copied into labels. HtDd and CpId are shown as names
 * looked up with TypeCodecrm and also kept raw in TextBoxes. The page has no buttons or handlers,
 * so postbacks only keep the rendered values.
 */
using System;
using ixvetro.Public;
using System.Data.SqlClient;
using mivetia;

namespace mivetia.HTDD.HeTong
{
    public class MyHeTongMx_show1 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label HtDdName;
        protected System.Web.UI.WebControls.Label CpName;
        protected System.Web.UI.WebControls.Label ShijianJh;
        protected System.Web.UI.WebControls.Label JfJL;
        protected System.Web.UI.WebControls.Label Danjia;
        protected System.Web.UI.WebControls.Label Shuliang;
        protected System.Web.UI.WebControls.Label Zhekou;
        protected System.Web.UI.WebControls.Label Zongjia;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox HtDd;
        protected System.Web.UI.WebControls.TextBox CpId;
        protected System.Web.UI.WebControls.TextBox CpIdS;

        private Db List = new Db();
        private BindDrowDownList list = null;
      
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // A missing session user gets the timeout alert, and Response.End stops the request
            // before any query runs.
            if ((Session["username"] == null))
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The query runs only on the first request; on later postbacks the labels keep
                // their text through view state.
                if (!Page.IsPostBack)
                {
		String sql;
		sql = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    if ((dr != null) && dr.Read())
                        {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());//合同编号1
                        HtDd.Text = dr["HtDd"].ToString();
                        // CpId is resolved to its Mingcheng in qp_crm_ChangPin, and the raw id is
                        // copied into both CpId and CpIdS.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());//项目名称2
                        CpId.Text = dr["CpId"].ToString();
                        CpIdS.Text = dr["CpId"].ToString();
                        // ShijianJh must hold a parseable date; an empty value makes
                        // Convert.ToDateTime throw a FormatException.
                        ShijianJh.Text = Convert.ToDateTime(dr["ShijianJh"].ToString()).ToShortDateString();
                        Danjia.Text = dr["Danjia"].ToString();//单价3
                        Shuliang.Text = dr["Shuliang"].ToString();//数量4
                        Zhekou.Text = dr["Zhekou"].ToString();//折扣5
                        Zongjia.Text = dr["Zongjia"].ToString();//总价6
                        // Beizhu is the one field passed through TbToLb before it is shown.
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());//备注7
                        // The JfJL codes 1 to 4 are replaced in turn; for example, "2" becomes
                        // 已交付. The inserted text contains no digits, so a later Replace never
                        // rewrites an earlier one.
                        JfJL.Text = dr["JfJL"].ToString().Replace("1","未交付").Replace("2","已交付").Replace("3","不提醒").Replace("4","意外终止");
                       
                        
                        Realname.Text = dr["Realname"].ToString();//录入人10
                        NowTimes.Text = Convert.ToDateTime(dr["NowTimes"].ToString()).ToShortDateString();//录入时间11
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
}
