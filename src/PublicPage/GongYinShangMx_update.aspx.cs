/*
 * Edits one qp_crm_GongyinShang record, chosen by the id query parameter, for a logged-in user. On
 * the first request Page_Load fills the Fenlei and Dengji lists, sets client handlers on both
 * buttons and copies the stored columns into the form. Button1_Click writes every field back in
 * one update, logs the change and sends the browser to GongYinShangMx.aspx for the same id.
 * Button2_Click goes there without saving. Because the form is loaded only when the request is not
 * a postback, the user's edits stay in the controls when Button1 posts back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.PublicPage
{
	public partial class GongYinShangMx_update : System.Web.UI.Page
	{
	    private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null; //创建一个下拉列表类变量

		protected void Page_Load(object sender, EventArgs e)
		{
			list = new ixvetro.Public.BindDrowDownList(List);

			if (!(Session["username"]==null) )
			{
			    if (!Page.IsPostBack) //未局部更新部分
                {
                    //绑定下拉列表
                    BindDroList();

                    //绑定控件属性
                    BindAttribute();

                    string sql = "select * from qp_crm_GongyinShang  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader sdr = List.GetList(sql);
                    // Fenlei and Dengji are set only when the stored id is among the list items,
                    // because setting SelectedValue to a value that is not in the list throws.
                    // Otherwise the list keeps its default selection.
                    if (sdr != null && sdr.Read())
                    {
                        //供应商简介
                        ZhuJi.Text = sdr["ZhuJi"].ToString();

                        //公司名称
                        Mingcheng.Text = sdr["Mingcheng"].ToString();

                        //公司类型
                        if (Fenlei.Items.FindByValue(sdr["Fenlei"].ToString()) != null)
                            Fenlei.SelectedValue = sdr["Fenlei"].ToString();

                        //公司等级
                        if (Dengji.Items.FindByValue(sdr["Dengji"].ToString()) != null)
                            Dengji.SelectedValue = sdr["Dengji"].ToString();

                        //公司简介
                        JianJie.Text = sdr["JianJie"].ToString();

                        //国家
                        GuoJia.Text = sdr["GuoJia"].ToString();

                        //电话
                        Dianhua.Text = sdr["Dianhua"].ToString();

                        //省份
                        Shengfen.Text = sdr["Shengfen"].ToString();

                        //传真
                        Chuanzheng.Text = sdr["Chuanzheng"].ToString();

                        //城市
                        Chengshi.Text = sdr["Chengshi"].ToString();

                        //网址
                        Wangzhi.Text = sdr["Wangzhi"].ToString();

                        //邮编
                        YouBian.Text = sdr["YouBian"].ToString();

                        //地址
                        Dizhi.Text = sdr["Dizhi"].ToString();

                        //备注
                        Remark.Text = sdr["Remark"].ToString();


                    }
                    //最后关闭SqlDataReader
                    if (sdr != null)
                        sdr.Close();

                }
			}
			else
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				// Response.End stops the request here, so nothing of the page follows the redirect
				// script.
				Response.End();
			}

		}
		
		//绑定下拉列表
		public void BindDroList()
		{
            //设置公司类型下拉
            string sql2 = "select * from qp_crm_DataFile where type=29 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, sql2, "id", "Name");

            //设置公司等级下拉
            string sql3 = "select * from qp_crm_DataFile where type=30 and ifdel=0";
            list.Bind_DropDownList_kong(Dengji, sql3, "id", "Name");
		}

		//绑定控件属性
		public void BindAttribute()
		{
			// Each button's onclick returns the result of a client function, so a false result
			// stops the postback. Button1 runs chknull() and Button2 runs showwait().
			Button1.Attributes["onclick"] = "javascript:return chknull();";
			Button2.Attributes["onclick"] = "javascript:return showwait();";
		}
		
		/// <summary>
		/// The where clause parses the id with int.Parse, so a missing or non-numeric id throws
		/// before ExeSql and nothing is saved. Text and list values go through GetFormatStr before
		/// they are quoted.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
		    //修改历史记录
		    string sql = "Update qp_crm_GongyinShang   Set ZhuJi='" + List.GetFormatStr(ZhuJi.Text) + "',Mingcheng='" + List.GetFormatStr(Mingcheng.Text) + "',Fenlei='" + List.GetFormatStr(Fenlei.SelectedValue) + "',Dengji='" + List.GetFormatStr(Dengji.SelectedValue) + "',JianJie='" + List.GetFormatStr(JianJie.Text) + "',GuoJia='" + List.GetFormatStr(GuoJia.Text) + "',Dianhua='" + List.GetFormatStr(Dianhua.Text) + "',Shengfen='" + List.GetFormatStr(Shengfen.Text) + "',Chuanzheng='" + List.GetFormatStr(Chuanzheng.Text) + "',Chengshi='" + List.GetFormatStr(Chengshi.Text) + "',Wangzhi='" + List.GetFormatStr(Wangzhi.Text) + "',YouBian='" + List.GetFormatStr(YouBian.Text) + "',Dizhi='" + List.GetFormatStr(Dizhi.Text) + "',Remark='" + List.GetFormatStr(Remark.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";

			List.ExeSql(sql);
			
			//写入日记
			List.InsertLog("修改供应商管理[" + ZhuJi.Text + "]", "供应商管理");
			//提示信息
			Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GongYinShangMx.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "'</script>");

		}
		
		//关闭窗口
		protected void Button2_Click(object sender, System.EventArgs e)
		{
            // Leaves without writing anything, so edits made on the form are discarded. The id
            // goes through GetFormatStr before it is put into the URL.
            Response.Redirect("GongYinShangMx.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
		}
	}
}
