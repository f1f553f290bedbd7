/*
 * Adds a contact person to the customer whose id arrives in the query string. Page_Load turns away
 * requests that have no logged-in session. On the first request it wires the button's client
 * check, fills the FenLei list and shows the customer's name and id. Button1_Click then builds one
 * insert from the form fields and session values, writes a log entry and reloads this page for the
 * same customer. The Db instance in List is shared by the list binder and every query.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.KHFW.Kongzhitai
{
	public partial class khlist_lxr : System.Web.UI.Page
	{
	    private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null; //创建一个下拉列表类变量

		protected void Page_Load(object sender, EventArgs e)
		{
			// The binder is rebuilt on every request, postbacks included, around the same Db
			// instance, so list binding and the later queries go through one object.
			list = new ixvetro.Public.BindDrowDownList(List);

			if (!(Session["username"]==null) )
			{
			    if (!Page.IsPostBack) //未局部更新部分
                {
                    //绑定控件属性
                    BindAttribute();

                    //绑定下拉列表
                    BindDroList();

                    // A missing id parameter makes ToString throw here. KhName gets the name that
                    // TypeCode looks up, while KhId below keeps the raw id that the insert later
                    // reads back.
                    KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());

                    //客户ID
                    KhId.Text = Request.QueryString["id"].ToString();
				}
			}
			else
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				// Response.End stops the request right after the script is written, so no page
				// markup follows the redirect.
				Response.End();
			}

		}
		
		//绑定下拉列表
		public void BindDroList()
		{
            //设置分类下拉
            string sql2 = "select * from qp_crm_DataFile where type=9 and ifdel=0";
            list.Bind_DropDownList_kong(FenLei, sql2, "id", "Name");
		}
		//绑定控件属性
		public void BindAttribute()
		{
			// Returning the result of chknull() lets the client check cancel the postback when it
			// returns false, so Button1_Click runs only after it passes.
			Button1.Attributes["onclick"] = "javascript:return chknull();";
		}
		
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Each value goes through GetFormatStr before it is placed between quotes. KhId comes
			// from the label set on first load, and Username and Realname come from the session.
			// SetTimes is the server's current date in short form, so its text follows the server
			// culture.
			string strsql = "insert into qp_crm_CustomerLxr   (KhId,XingMing,XingBie,FenLei,Yewu,Chengwei,Leixing,Buwen,Zhiwu,Dianhu,Youjian,YidongDH,JiatingDH,qq,msn,Chuanzhen,YouBian,JiatingDz,Shengri,AiHao,ZhengJianLx,ZhengJianHm,Beizhu,Username,Realname,SetTimes) values ('" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(XingMing.Text) + "','" + List.GetFormatStr(XingBie.SelectedValue) + "','" + List.GetFormatStr(FenLei.SelectedValue) + "','" + List.GetFormatStr(Yewu.Text) + "','" + List.GetFormatStr(Chengwei.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Buwen.Text) + "','" + List.GetFormatStr(Zhiwu.Text) + "','" + List.GetFormatStr(Dianhu.Text) + "','" + List.GetFormatStr(Youjian.Text) + "','" + List.GetFormatStr(YidongDH.Text) + "','" + List.GetFormatStr(JiatingDH.Text) + "','" + List.GetFormatStr(qq.Text) + "','" + List.GetFormatStr(msn.Text) + "','" + List.GetFormatStr(Chuanzhen.Text) + "','" + List.GetFormatStr(YouBian.Text) + "','" + List.GetFormatStr(JiatingDz.Text) + "','" + List.GetFormatStr(Shengri.Text) + "','" + List.GetFormatStr(AiHao.Text) + "','" + List.GetFormatStr(ZhengJianLx.Text) + "','" + List.GetFormatStr(ZhengJianHm.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "')";
						
			List.ExeSql(strsql);
						
			//写入日记
			List.InsertLog("新增客户联系人["+XingMing.Text+"]","客户联系人");



			//提示信息
			Response.Write("<script language=javascript>alert('提交成功！');window.location.href='khlist_lxr.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"].ToString())) + "'</script>");

		}
	}
}
