/*
 * Shows one delivery record from qp_crm_HeTongJF, chosen by the query-string id, and offers edit
 * and delete buttons. On the first GET it checks the session and passes each button, its code and
 * the session permission string to QuanXianVis. It then fills the labels, using TypeCodecrm to
 * turn the contract and product ids into names and keeping the raw ids in the HtDd and CpId boxes.
 * Edit redirects with the same id, and delete removes the row, logs the action and closes the
 * window.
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


namespace mivetia.HTDD.HeTong
{
	public partial class HeTongJF_show : System.Web.UI.Page
	{
	    Db List=new Db();
	    BindDrowDownList list = null;
       protected void Page_Load(object sender, EventArgs e)
       {
	       list=new BindDrowDownList(List);
        if(Session["username"]==null)                       //判断用户是否已经登陆
        {
	        Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
	        Response.End();
        }
	   else
	   {
		   if(!this.Page.IsPostBack)
			  {
				   // Session["perstr"] must be set here, because ToString on a missing session
				   // value throws.
				   List.QuanXianVis(UpdateData,"cccc3d",Session["perstr"].ToString());
				   List.QuanXianVis(DelData,"cccc3e",Session["perstr"].ToString());				  
			       // A false result from zx() stops the delete postback in the browser.
			       DelData.Attributes.Add("onclick", "javascript:return zx();"); 	     
			         string sql="select * from qp_crm_HeTongJF where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";
				   SqlDataReader dr=List.GetList(sql);
				   if(dr!=null&&dr.Read())
				      { 
				         HtDdName.Text=List.TypeCodecrm("Zhuti","qp_crm_HeTong",dr["HtDd"].ToString());
				         HtDd.Text=dr["HtDd"].ToString(); 
				         CpName.Text=List.TypeCodecrm("Mingcheng","qp_crm_ChangPin",dr["CpId"].ToString());
				         CpId.Text=dr["CpId"].ToString(); 
				         // DateTime.Parse throws on an empty or unparseable column value, so both
				         // date columns must hold a valid date; the value is shown in the server
				         // culture's short form.
				         ShijianJh.Text=System.DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString() ; 
				         // Free-text columns are HTML-encoded before display, while the two names
				         // from TypeCodecrm are assigned as returned.
				         Shuliang.Text=HttpUtility.HtmlEncode(dr["Shuliang"].ToString()); 
				         Jieshouren.Text=HttpUtility.HtmlEncode(dr["Jieshouren"].ToString()); 
				         Beizhu.Text=HttpUtility.HtmlEncode(dr["Beizhu"].ToString()); 
				         Realname.Text=HttpUtility.HtmlEncode(dr["Realname"].ToString()); 
				         NowTimes.Text=System.DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString() ; 
				      }
				     if (dr != null)  //判断DataReader 是否为空
                    { 
                         dr.Close();
                    }
			   }
		   }
		    
	   }  
	        protected void UpdateData_Click(object sender, EventArgs e)
        {
	            // The same id is passed on so that the edit page opens this record.
	            Response.Redirect("HeTongJF_update.aspx?id="+List.GetFormatStr(Request.QueryString["id"])+"");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
	        string sql="  Delete from qp_crm_HeTongJF  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
	         List.ExeSql(sql);
	         // CpName still holds the product name here, because label text set on the first load
	         // is restored from view state on postback.
	         List.InsertLog("删除交付记录["+CpName.Text+"]","合同/订单");
	      Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>");
	        
        }
	}
}
