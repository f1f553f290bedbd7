/*
 * Shows one qp_crm_DuiShou record, chosen by the id query parameter, as read-only labels for a
 * logged-in user. Short text columns are HTML-encoded, long ones go through TbToLb, and id columns
 * are turned into names with TypeCode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.KHGZ.DuiShou
{
	public partial class DuiShou_show : System.Web.UI.Page
	{
	    private ixvetro.Public.Db List = new ixvetro.Public.Db();
		
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!(Session["username"]==null) )
			{
			    if (!Page.IsPostBack) //未局部更新部分
                {
					string sql="select * from qp_crm_DuiShou where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";
					SqlDataReader sdr=List.GetList(sql);
					// When no row matches, every label keeps its markup value. The reader is
					// closed after this block either way.
					if(sdr != null && sdr.Read())
					{ 
						//客户名称编号
						KhName.Text=List.TypeCode("qp_crm_Customer",sdr["KhId"].ToString());
						//客户名称编号
						KhId.Text = sdr["KhId"].ToString();
						//名称
																		Mingcheng.Text=HttpUtility.HtmlEncode(sdr["Mingcheng"].ToString());
																																				Baojia.Text=HttpUtility.HtmlEncode(sdr["Baojia"].ToString());
																				//能力
						Nengli.Text=List.TypeCode("qp_crm_DataFile",sdr["Nengli"].ToString());
																		// These long text columns go through TbToLb rather
																		// than HtmlEncode like the single-line fields above.
																		Chanpin.Text=List.TbToLb(sdr["Chanpin"].ToString());
																		Youshi.Text=List.TbToLb(sdr["Youshi"].ToString());
																		Lieshi.Text=List.TbToLb(sdr["Lieshi"].ToString());
																		Celue.Text=List.TbToLb(sdr["Celue"].ToString());
																		Beizhu.Text=List.TbToLb(sdr["Beizhu"].ToString());
																								
						//经办人
						Realname.Text = HttpUtility.HtmlEncode(sdr["Realname"].ToString());

						//时间
						NowTimes.Text = DateTime.Parse(sdr["NowTimes"].ToString()).ToShortDateString();

					}
					//最后关闭SqlDataReader
					if( sdr!=null )
					    sdr.Close();					
				}
			}
			else
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				// Response.End stops the request here, so no page content is sent after the
				// redirect script.
				Response.End();
			}

		}
		
					
	}
}
