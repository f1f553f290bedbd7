/*
 * Records a delivery against a contract. On the first GET it checks the login session and reads
 * the contract's subject from qp_crm_HeTong using the query-string id. It shows that subject, then
 * sets read-only fields and a client check on the submit button. The submit postback inserts a row
 * into qp_crm_HeTongJF in which that same query-string id becomes the HtDd column, then writes a
 * log entry and closes the window through script.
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
	public partial class HeTongJF_add : System.Web.UI.Page
	{
		Db List=new Db();
		BindDrowDownList list = null;
	  protected void Page_Load(object sender, EventArgs e)
	    {
		    list=new BindDrowDownList(List);
	        // Without a username in session the page writes a script that alerts and moves the
	        // parent window away, and Response.End stops the request so nothing below runs.
	        if(Session["username"]==null)                       //判断用户是否已经登陆
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
		     else
		    {
		       // Loading runs only on the first request; on the submit postback the label keeps
		       // its text from view state.
		       if(!this.Page.IsPostBack)
			        {
			         string sql="select KhId,Zhuti from qp_crm_HeTong where id='"+ List.GetFormatStr(Request.QueryString["id"]) +"'";
			         SqlDataReader dr=List.GetList(sql);
			         if(dr!=null&&dr.Read())
			              {
			                  HtDdName.Text = HttpUtility.HtmlEncode(dr["Zhuti"].ToString());
			              }
			          if (dr != null)  //判断DataReader 是否为空
                        { 
                             dr.Close();
                        }
			         BindAttribute();
			    }
		    }
	    }
	    public void BindAttribute()
	    {
	        // The browser blocks typing in these read-only boxes, and chknull() must return true
	        // for the button to post back.
	        CpName.Attributes.Add("readonly", "readonly");
	        ShijianJh.Attributes.Add("readonly", "readonly");
	        Button1.Attributes["onclick"] = "javascript:return chknull();";
	    }
	    protected void Button1_Click(object sender, EventArgs e)
	    {
		    // Today's date is stored as a short date string in the server culture, and each value
		    // goes through GetFormatStr before it is concatenated.
		    string sql="insert into qp_crm_HeTongJF (Username,Realname,NowTimes,HtDd,CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"]))+ "','" + List.GetFormatStr(Convert.ToString(Session["Realname"]))+ "'," +
                          "'" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(Request.QueryString["id"]) + "'," +
                          "'" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(ShijianJh.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Jieshouren.Text) + "'," +
                          "'" + List.GetFormatStr(Beizhu.Text)   +"')";  
                   		      
                   List.ExeSql(sql);
		    // The log text uses the product name box, while the insert stores only CpId.
		    List.InsertLog("新增交付记录["+CpName.Text+"]", "交付记录");
                   Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
	    }
	}
}
