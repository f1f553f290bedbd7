/*
 * Edits an existing invoice row in qp_crm_Fapiao. First load fills the Leixing drop-down from
 * qp_crm_DataFile rows of type 19 with ifdel=0, then loads the row chosen by the query-string id
 * into the controls. Button1 writes every editable field back with one UPDATE, logs it and returns
 * to Fapiao.aspx. Button2 returns without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.Fapiao
{
	public partial class Fapiao_update : System.Web.UI.Page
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
                    BindAttribute();
					string strQuery="select * from qp_crm_DataFile where type=19 and ifdel=0";
					// The drop-down is bound before the row is read, because selecting the stored
					// Leixing needs its items to exist. It uses id as the value and Name as the
					// text.
					list.Bind_DropDownList_kong(Leixing,strQuery,"id","Name");  
					string strQuery1="select * from qp_crm_Fapiao where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";

					SqlDataReader dr=List.GetList(strQuery1);
					if(dr!=null&&dr.Read())
					{
						CgName.Text=List.TypeCodecrm("Zhuti","qp_crm_CaiGou",dr["CgId"].ToString());
						CgId.Text=dr["CgId"].ToString();
						Neirong.Text=dr["Neirong"].ToString();
						Riqi.Text=DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
						// FindByValue skips the selection when the stored type is not among the
						// bound items. Setting SelectedValue to a value not in the list would
						// throw.
						if(Leixing.Items.FindByValue(dr["Leixing"].ToString())!=null)
						{
							Leixing.SelectedValue=dr["Leixing"].ToString();
						}
						Jine.Text=dr["Jine"].ToString();
						Haoma.Text=dr["Haoma"].ToString();
						// Qici and Huikuan are set directly. This assumes the stored values match
						// items defined in the markup.
						Qici.SelectedValue=dr["Qici"].ToString();
						JingShouren.Text=dr["JingShouren"].ToString();
						Huikuan.SelectedValue=dr["Huikuan"].ToString();
						Beizhu.Text=dr["Beizhu"].ToString();
					}
					if(dr!=null)
					{
						dr.Close();
					}
				}
				
			}
		}
        /// <summary>
        /// List runs every query. list wraps List for drop-down binding and is rebuilt on each
        /// request in Page_Load.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
		
		public void BindAttribute()
		{
			CgName.Attributes.Add("readonly","readonly");
			Riqi.Attributes.Add("readonly","readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
			// Button2 runs the page script showwait() before posting back.
			Button2.Attributes["onclick"]="javascript:return showwait();";

		}


		protected void Button1_Click(object sender, EventArgs e)
		{   
			// The WHERE clause parses the query-string id as an int, so a non-numeric id throws
			// before the UPDATE runs. CgId is taken from the text box that was filled on load.
			string strInsert="Update qp_crm_Fapiao   Set CgId='"+List.GetFormatStr(CgId.Text)+"',Neirong='"+List.GetFormatStr(Neirong.Text)+"',Leixing='"+List.GetFormatStr(Leixing.SelectedValue)+"',Jine='"+List.GetFormatStr(Jine.Text)+"',Haoma='"+List.GetFormatStr(Haoma.Text)+"',Riqi='"+List.GetFormatStr(Riqi.Text)+"',Qici='"+List.GetFormatStr(Qici.SelectedValue)+"',JingShouren='"+List.GetFormatStr(JingShouren.Text)+"',Huikuan='"+List.GetFormatStr(Huikuan.SelectedValue)+"',Beizhu='"+List.GetFormatStr(Beizhu.Text)+"'  where id='"+int.Parse(Request.QueryString["id"])+"'";

			List.ExeSql(strInsert);
			List.InsertLog("修改付款发票","付款发票");
			Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Fapiao.aspx'</script>");
		}

		protected void Button2_Click(object sender, EventArgs e)
		{
			// Leaves without saving; any edits on the form are discarded.
			Response.Redirect("Fapiao.aspx");
		}
	}
}
