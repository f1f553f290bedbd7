/*
 * Shows one invoice row from qp_crm_Fapiao, chosen by the id in the query string, as read-only
 * labels, with buttons to edit or delete it. Page_Load first checks the session. On first load
 * only, it sets button visibility and fills the labels from one SqlDataReader. Both click handlers
 * act on the same query-string id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.CaiGou
{
	public partial class FaPiao_show : System.Web.UI.Page
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
            list = new ixvetro.Public.BindDrowDownList(List);
			// When the session has no username, a script alerts the user and sends the parent
			// window to the main page. Response.End then stops the request, so nothing below runs.
			if(Session["username"]==null)
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				Response.End();
			}
			else
			{
				if(!Page.IsPostBack)
				{    
                    // Session["perstr"] is read with ToString, so it must be set whenever username
                    // is set.
                    List.QuanXianVis(UpdateData, "eeee6d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "eeee6e", Session["perstr"].ToString());
					// The delete postback happens only when the page script zx() returns true.
					DelData.Attributes.Add("onclick","javascript:return zx();");
					string strQuery="select * from qp_crm_Fapiao where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";
					SqlDataReader dr=List.GetList(strQuery);
					// If no row matches, every label stays empty, and the reader is still closed
					// below.
					if(dr!=null&&dr.Read())
					{
						CgName.Text=List.TypeCodecrm("Zhuti","qp_crm_CaiGou",dr["CgId"].ToString());
						CgId.Text=dr["CgId"].ToString();
						Neirong.Text=dr["Neirong"].ToString();
						Riqi.Text=DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
						Leixing.Text=List.TypeCode("qp_crm_DataFile",dr["Leixing"].ToString());
						Jine.Text=dr["Jine"].ToString();
						Haoma.Text=dr["Haoma"].ToString();
						Qici.Text=dr["Qici"].ToString();
						JingShouren.Text=dr["JingShouren"].ToString();
						// The chained Replace shows stored code 1 as 未付款 and 2 as 已付款. Other
						// values are shown as stored.
						Huikuan.Text=dr["Huikuan"].ToString().Replace("1","未付款").Replace("2","已付款");
						Beizhu.Text=dr["Beizhu"].ToString();
						Realname.Text=dr["Realname"].ToString();
						NowTimes.Text=DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
					}
					
					if(dr!=null)
					{
						dr.Close();
					}
					
				}
				
				
			}
		}
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
		protected void UpdateData_Click(object sender, EventArgs e)
		{   
			// Passes the same id on to the edit page.
			Response.Redirect("Fapiao_update.aspx?id="+List.GetFormatStr(Request.QueryString["id"])+"");
		}

		protected void DelData_Click(object sender, EventArgs e)
		{   
			string strdel="  Delete from qp_crm_Fapiao  where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";
			List.ExeSql(strdel);
			List.InsertLog("删除付款发票","采购订单");
			// After the delete and the log entry, the window closes instead of re-rendering.
			Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>");
		}
	}
}
