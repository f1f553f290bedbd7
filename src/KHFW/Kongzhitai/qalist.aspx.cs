/*
 * Searches qp_crm_QA records with Zhuangtai 1 whose Wenti or Jieda contains the term in the qa
 * query-string parameter, and binds their id and Wenti to GridView1. A missing or blank term binds
 * an empty result. Binding happens only on first load; postbacks keep the grid from view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.KHFW.Kongzhitai
{
    public partial class qalist : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    DataBindToGridview();
                }
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        public void DataBindToGridview()
        {
            string strSql;
            // A term made only of spaces counts as missing, because of the Trim.
            if (Request.QueryString["qa"] != null && Request.QueryString["qa"].ToString().Trim() != "")
            {
                // The term is URL-decoded, trimmed and passed through GetFormatStr, then wrapped
                // in % for a contains match; for example, print matches printer jam.
                strSql = "select id,Wenti from [qp_crm_QA] where  (Wenti like '%" + List.GetFormatStr(Server.UrlDecode(Request.QueryString["qa"].ToString().Trim())) + "%' or Jieda like '%" + List.GetFormatStr(Server.UrlDecode(Request.QueryString["qa"].ToString().Trim())) + "%') and Zhuangtai=1";
                GridView1.DataSource = List.GetGrid_Pages_not(strSql);
                GridView1.DataBind();
            }
            else
            {
                // 1!=1 matches no row but keeps the same columns, so the grid binds to an empty
                // set of the same shape.
                strSql = "select id,Wenti from [qp_crm_QA] where 1!=1";
                GridView1.DataSource = List.GetGrid_Pages_not(strSql);
                GridView1.DataBind();
            }

        }
    }
}
