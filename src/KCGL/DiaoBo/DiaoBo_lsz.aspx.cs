/*
 * Shows one qp_crm_DiaoBo record, chosen by the id query value, as read-only labels on first load;
 * on postbacks the labels keep their view state. The stored ids for the product and the two
 * warehouses are passed with a table name to List.TypeCodecrm or List.TypeCode, and the returned
 * text is displayed. Without a session username the request ends with an alert script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;
using System.Collections.Generic;

namespace mivetia.KCGL.DiaoBo
{
    public class DiaoBo_lsz : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label CpName;
        protected Label Shuliang;
        protected Label Riqi;
        protected Label DrCkId;
        protected Label DcCkId;
        protected Label Beizhu;
        protected Label DrName;
        protected Label DcName;
        protected Label Zhuangtai;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
	
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                string curSql;
                curSql = "select * from qp_crm_DiaoBo  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                SqlDataReader reader = List.GetList(curSql);
                // If no row is found or the reader is null, a not-found alert runs and the window
                // closes.
                if (reader != null && reader.Read())
                {
                    // CpId keeps the raw product id next to CpName, which shows the Mingcheng
                    // value looked up for it.
                    CpId.Text = reader["CpId"].ToString();
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader["CpId"].ToString());
                    Shuliang.Text = reader["Shuliang"].ToString();
                    // DateTime.Parse throws on an empty or malformed Riqi. The short date follows
                    // the server culture.
                    Riqi.Text = DateTime.Parse(reader["Riqi"].ToString()).ToShortDateString();
                    // DrCkId and DcCkId are both resolved against qp_crm_KuFang.
                    DrCkId.Text = List.TypeCode("qp_crm_KuFang", reader["DrCkId"].ToString());
                    DcCkId.Text = List.TypeCode("qp_crm_KuFang", reader["DcCkId"].ToString());
                    Beizhu.Text = reader["Beizhu"].ToString();
                    // Each Replace scans the full status text. A stored 4 passes the first three
                    // calls unchanged and becomes the fourth label, and values outside 1 to 5 are
                    // shown as stored.
                    Zhuangtai.Text = reader["Zhuangtai"].ToString().Replace("1", "未执行").Replace("2", "已执行").Replace("3", "已撤消").Replace("4", "正在执行").Replace("5", "放弃调拨"); ;
                    DrName.Text = reader["DrName"].ToString();
                    DcName.Text = reader["DcName"].ToString();  
                }
                else
                {
                    Response.Write("<script language=javascript>alert('未找到对应单据或者单据已经被删除！');window.close()</script>");
                }
                // The reader is closed outside the Read check, so it is released in both branches.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
