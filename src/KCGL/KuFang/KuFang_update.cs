/*
 * Edits one warehouse row in qp_crm_KuFang, chosen by the query-string id. On first load it fills
 * the dropdown from qp_crm_DataFile rows of type 70, then reads the row into the text boxes and
 * preselects its did. Saving writes the fields back with an UPDATE, logs the change and sends the
 * browser to KuFang.aspx. A missing session username ends the request before any of this.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Web.Caching;
using System.Xml.Xsl;

using ixvetro.Public;


namespace mivetia.KCGL.KuFang 
{
	public class KuFang_update : System.Web.UI.Page 
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.DropDownList DropShengfen;
		protected System.Web.UI.WebControls.TextBox KcRealname;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox KcUsername;

		private ixvetro.Public.Db List = new ixvetro.Public.Db();
		private ixvetro.Public.BindDrowDownList list=null;
		
        protected void Page_Load(object sender, System.EventArgs e)
        {
			// Built on every request over the same Db instance that the page reads and writes
			// with.
			list = new ixvetro.Public.BindDrowDownList(List);
			if(Session["username"]==null)
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				Response.End();
        
			}
			else
			{
				// Binding only on first load keeps the user's edits on postback. The dropdown is
				// bound before the row is read because FindByValue below searches its items.
				if(!Page.IsPostBack)
				{
					

					string sqlm="select * from qp_crm_DataFile where type in (70) and ifdel=0 ";
					list.Bind_DropDownList_kong(DropShengfen,sqlm,"id","Name");
                    	
					
					string sql="select * from qp_crm_KuFang  where id='"+this.List.GetFormatStr(Request.QueryString["id"])+"'  ";
					SqlDataReader sdr=List.GetList(sql);
					if(sdr != null && sdr.Read())
					{
						Name.Text=sdr["Name"].ToString();
						KcUsername.Text=sdr["KcUsername"].ToString();
						KcRealname.Text=sdr["KcRealname"].ToString();
						// did is selected only when it is non-empty and among the bound items,
						// since an absent SelectedValue would throw.
						if(sdr["did"]!=null && !"".Equals(sdr["did"].ToString()) && DropShengfen.Items.FindByValue(sdr["did"].ToString())!=null)
						{
							this.DropShengfen.SelectedValue=sdr["did"].ToString();
						}
					}
					if(sdr!=null)
					{
						sdr.Close();
					}
				BindAttribute();
				}
			}
			
		}
		public void BindAttribute()
		{
			KcRealname.Attributes.Add("readonly", "readonly");
			Button1.Attributes["onclick"]="javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            
		}
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// No selection stores did 0. A selection such as "12" passes through int.Parse and
			// goes into the SQL unquoted, and a non-numeric value throws FormatException.
			string did="0";

			if(!DropShengfen.SelectedValue.Equals(""))
			{
		    	 did=int.Parse(DropShengfen.SelectedValue).ToString();
			}
			// A missing or non-numeric id makes int.Parse throw before ExeSql runs.
			string sql="Update qp_crm_KuFang  Set  Name='"+List.GetFormatStr(Name.Text)+"',KcUsername='"+List.GetFormatStr(KcUsername.Text)+"',KcRealname='"+List.GetFormatStr(KcRealname.Text)+"',did="+did+" where id='"+int.Parse(Request.QueryString["id"])+"'";
			List.ExeSql(sql);
			List.InsertLog("修改仓库设置","仓库设置");
			Response.Write("<script language=javascript>alert('提交成功！');window.location.href='KuFang.aspx'</script>");
		
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("KuFang.aspx");
		}

}
}
