/*
 * Adds a payment-plan row to qp_crm_FuKuanJH for the purchase order whose id is in the query
 * string. First load shows that order's Zhuti and sets read-only fields and the client check. On
 * submit, one INSERT is built from session values, today's date and the form fields. The handler
 * then runs it, writes a log entry and closes the window.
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
	public partial class FuKuanJH_add : System.Web.UI.Page
	{
		
		protected void Page_Load(object sender, EventArgs e)
		{
            list = new ixvetro.Public.BindDrowDownList(List);
			if(Session["username"]==null)
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				Response.End();
			}
			else
			{
				if(!Page.IsPostBack)
				{   
					// int.Parse throws on a missing or non-numeric id, so the page fails before
					// anything is shown.
					CgName.Text=List.TypeCodecrm("Zhuti","qp_crm_CaiGou",int.Parse(Request.QueryString["id"]).ToString());
                    BindAttribute();
				}
				
				
			}
		}
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
		public void BindAttribute()
		{
			CgName.Attributes.Add("readonly","readonly");
			HuikuanRq.Attributes.Add("readonly","readonly");
			// Submission posts back only when chknull() returns true in the browser.
			Button1.Attributes["onclick"]="javascript:return chknull();";

		}


		protected void Button1_Click(object sender, EventArgs e)
		{   
			// NowTimes is stored as the server's short date string, so its format follows the
			// server culture. CgId reuses the query-string id, as text.
			string strInsert="insert into qp_crm_FuKuanJH (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Huikuan,Beizhu) values ('"+List.GetFormatStr(Convert.ToString(Session["Username"]))+"','"+List.GetFormatStr(Convert.ToString(Session["Realname"]))+"','"+DateTime.Now.ToShortDateString()+"','"+List.GetFormatStr(Request.QueryString["id"].ToString())+"','"+List.GetFormatStr(HuikuanRq.Text)+"','"+List.GetFormatStr(Qici.SelectedValue)+"','"+List.GetFormatStr(Jine.Text)+"','"+List.GetFormatStr(WbBeizhu.Text)+"','"+List.GetFormatStr(Huikuan.SelectedValue)+"','"+List.GetFormatStr(Beizhu.Text)+"')";
			List.ExeSql(strInsert);
			List.InsertLog("新增回款计划","采购订单");
			Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
		}
	}
}
