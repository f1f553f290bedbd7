/*
 * Lists stock rows filtered by the CkId and CpId query values, limited to warehouses whose
 * KcUsername list holds the session user. On first load it binds GridView1 and only then passes
 * the filled grid to List.ToExcel.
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


namespace mivetia.KCGL.Kucun 
{
	public class Kucun_down : System.Web.UI.Page 
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.GridView GridView1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;
		protected System.Web.UI.WebControls.TextBox CpId;
		private ixvetro.Public.Db List = new ixvetro.Public.Db();
		private ixvetro.Public.BindDrowDownList list=null;
        		
     		/// <summary>
     		/// Appends a clause for each query value unless it equals "0", doubling single quotes.
     		/// For CkId=5 and CpId=0 it returns " and A.CkId = '5'". A missing key is not "0", so
     		/// it compares with ''.
     		/// </summary>
     		public string CreateMidSql()
		{
			string sql = string.Empty;
			if(Request.QueryString["CkId"]!="0")
			{
				sql = sql + " and A.CkId = '"+(""+Request.QueryString["CkId"]).Replace("'","''")+"'";
			}
			if(Request.QueryString["CpId"]!="0")
			{
				sql = sql + " and A.CpId = '"+(""+Request.QueryString["CpId"]).Replace("'","''")+"'";
			}
			return sql;
		}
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
                   	DataBindToGridview(SortText.Value,this.CreateMidSql());
					List.ToExcel(GridView1,"kucun");
				}
			}
		}

		public void DataBindToGridview(string Sqlsort,string SqlCreate)
		{
			// CHARINDEX keeps a warehouse only if KcUsername contains the user name followed by a
			// comma. "where 1=1" lets each filter begin with "and".
			string sqlout = "select A.*,B.Mingcheng as CpName,C.Name as CkName from [qp_crm_KuFangLB] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id and CHARINDEX('"+List.GetFormatStr(Convert.ToString(Session["username"]))+",',C.KcUsername) > 0 where 1=1";
			string sqlin=sqlout+SqlCreate;
			string Sqlstr="";

			Sqlstr=""
				+""+sqlin+" "
				+Sqlsort
				+"";
				GridView1.DataSource = this.List.GetGrid_Pages_not(Sqlstr);
				GridView1.DataBind();
		}

		





		/// <summary>
		/// Left empty so rendering the grid outside the server form does not throw from the base
		/// check.
		/// </summary>
		public override void VerifyRenderingInServerForm(Control control)
		{
		}
	}
}
