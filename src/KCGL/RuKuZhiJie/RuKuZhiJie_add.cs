/*
 * Creates a qp_crm_RuKuZhiJie record from a form. On first load it fills the warehouse list with
 * the user's warehouses and the type list with undeleted type 32 entries, and sets today's date.
 * Button1 inserts the record, finds its id and opens the detail page. Button3 inserts and returns
 * to the list, and Button2 only returns. Client checks are attached in BindAttribute.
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


namespace mivetia.KCGL.RuKuZhiJie 
{
	public class RuKuZhiJie_add : System.Web.UI.Page 
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.TextBox Biaoti;
		protected System.Web.UI.WebControls.DropDownList Leixing;
		protected System.Web.UI.WebControls.DropDownList CkId;
		protected System.Web.UI.WebControls.TextBox Riqi;
		protected System.Web.UI.WebControls.TextBox Beizhu;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;

		protected System.Web.UI.WebControls.TextBox CpId;
		private ixvetro.Public.Db List = new ixvetro.Public.Db();
		private ixvetro.Public.BindDrowDownList list=null;	

        protected void Page_Load(object sender, System.EventArgs e)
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
					BindAttribute();
					// Only warehouses whose KcUsername holds the user name followed by a comma are
					// offered.
					string sql = "select * from qp_crm_KuFang where (CHARINDEX('"+List.GetFormatStr(Convert.ToString(Session["username"]))+",',KcUsername) > 0)";
					list.Bind_DropDownList_kong(CkId,sql,"id","Name");
					// ToShortDateString follows the server culture, so the stored date text
					// depends on it.
					Riqi.Text = DateTime.Now.ToShortDateString();
					
					string sqlq="select * from qp_crm_DataFile where type=32 and ifdel=0";
					list.Bind_DropDownList_kong(Leixing,sqlq,"id","Name");

				}
			}
		}
        public void BindAttribute()
        {
            // The box cannot be typed in, but its value still posts back and is used in the
            // insert.
            Riqi.Attributes.Add("readonly", "readonly");
            Button3.Attributes["onclick"] = "javascript:return chknull();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
            
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Zhuangtai is stored as '1', and the lookup below filters on that value together with
			// the warehouse and user.
			string sql="insert into qp_crm_RuKuZhiJie (Biaoti,Leixing,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('"+this.List.GetFormatStr(Biaoti.Text)+"','"+Leixing.SelectedValue.Replace("'","''")+"','"+Riqi.Text.Replace("'","''")+"','"+CkId.SelectedValue.Replace("'","''")+"','1','"+this.List.GetFormatStr(Beizhu.Text)+"','"+List.GetFormatStr(Convert.ToString(Session["username"]))+"','"+List.GetFormatStr(Convert.ToString(Session["realname"]))+"')";
			List.ExeSql(sql);
			
			///查询出新增的订单
			string sqln="select top 1 id  from qp_crm_RuKuZhiJie where CkId='"+CkId.SelectedValue.Replace("'","''")+"' and Zhuangtai=1 and username='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"' order by id desc";
			SqlDataReader sdrn=List.GetList(sqln);
			if(sdrn.Read())
			{
				string newId = sdrn["id"].ToString();
				// Closed here because Redirect ends the response, so the Close after the block is
				// never reached on this path.
				sdrn.Close();
				this.List.InsertLog("新增直接入库："+Biaoti.Text+"","直接入库"); 
				Response.Redirect("RuKuZhiJieMx.aspx?id="+newId+"");
			}
			// Reached only when no row was found, and then the page stays without redirecting.
			sdrn.Close();
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("RuKuZhiJie.aspx");
		}

		protected void Button3_Click(object sender, System.EventArgs e)
		{
			// Same insert as Button1_Click, but an alert is shown and the user returns to the list
			// instead of the detail page.
			string sql="insert into qp_crm_RuKuZhiJie (Biaoti,Leixing,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('"+this.List.GetFormatStr(Biaoti.Text)+"','"+Leixing.SelectedValue.Replace("'","''")+"','"+Riqi.Text.Replace("'","''")+"','"+CkId.SelectedValue.Replace("'","''")+"','1','"+this.List.GetFormatStr(Beizhu.Text)+"','"+List.GetFormatStr(Convert.ToString(Session["username"]))+"','"+List.GetFormatStr(Convert.ToString(Session["realname"]))+"')";
			List.ExeSql(sql);
			this.List.InsertLog("新增直接入库："+Biaoti.Text+"","直接入库");
			Response.Write("<script language=javascript>alert('提交成功！');window.location.href='RuKuZhiJie.aspx'</script>");
		
		
		}
	}
}
