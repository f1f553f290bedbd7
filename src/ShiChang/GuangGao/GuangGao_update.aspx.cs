/*
 * Edits one row of qp_crm_GuangGao, picked by the id query-string value. On the first signed-in
 * request, the LeiXing drop-down is filled, the two buttons get client scripts and the row is
 * copied into the form. Postbacks keep the posted values. Button1_Click writes those values back,
 * logs the change and sends the browser to GuangGao.aspx. Button2_Click returns there without
 * saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.ShiChang.GuangGao
{
    public class GuangGao_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Zhuti;
        protected TextBox Meiti;
        protected DropDownList LeiXing;
        protected TextBox ShiJianbiao;
        protected TextBox Neirong;
        protected TextBox Feiyong;
        protected TextBox Daili;
        protected TextBox Jieqiaren;
        protected TextBox Lianxi;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // list has to be built here because BindDroList calls it.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // The drop-down is bound before the row is read, so the stored type can be
                    // looked up among its items.
                    BindDroList();//下拉菜单
                    BindAttribute();
                    string sql = "";
                    SqlDataReader dr;
                    sql = "select * from qp_crm_GuangGao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    dr = List.GetList(sql);
                    if (dr!=null)
                    {
                        if (dr.Read())
                        {
                            Zhuti.Text = dr["Zhuti"].ToString(); 
                            // The stored type is selected only when an item with that value
                            // exists. Otherwise the drop-down keeps its default selection.
                            if (LeiXing.Items.FindByValue(dr["LeiXing"].ToString()) != null) LeiXing.SelectedValue = dr["LeiXing"].ToString(); 
                            Meiti.Text = dr["Meiti"].ToString(); 
                            ShiJianbiao.Text = dr["ShiJianbiao"].ToString(); 
                            Neirong.Text = dr["Neirong"].ToString(); 
                            // Feiyong is copied as text, and nothing on this page checks that it
                            // is a number.
                            Feiyong.Text = dr["Feiyong"].ToString(); 
                            Daili.Text = dr["Daili"].ToString(); 
                            Jieqiaren.Text = dr["Jieqiaren"].ToString(); 
                            Lianxi.Text = dr["Lianxi"].ToString(); 
                            Beizhu.Text = dr["Beizhu"].ToString(); 
                        }
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                  
                }
            }
        }
        private ixvetro.Public.Db List = new ixvetro.Public.Db();

        ixvetro.Public.BindDrowDownList list = null;
        public void BindDroList()//绑定下拉菜单
        {
            string sql1 = "";
            //类型配置
            sql1 = "select * from qp_crm_DataFile where type=28 and ifdel=0";
            // Each item uses the row's id as its value and Name as its text, so the value saved to
            // LeiXing is that id.
            list.Bind_DropDownList_kong(LeiXing,sql1, "id", "Name");
        }
        public void BindAttribute()//绑定属性
        {
           
             // A false return from chknull or showwait cancels the matching button's postback.
             Button1.Attributes["onclick"] = "javascript:return chknull();";
             Button2.Attributes["onclick"] = "javascript:return showwait();";
           

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql = "";
            // All fields go through GetFormatStr. The key comes from int.Parse, so a missing or
            // non-numeric id throws before the SQL is sent. For example, id=7 becomes where
            // id='7'.
            sql = "Update qp_crm_GuangGao   Set Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',LeiXing='" + List.GetFormatStr(LeiXing.SelectedValue) + "',Meiti='" + List.GetFormatStr(Meiti.Text) + "',ShiJianbiao='" + List.GetFormatStr(ShiJianbiao.Text) + "',Neirong='" + List.GetFormatStr(Neirong.Text) + "',Feiyong='" + List.GetFormatStr(Feiyong.Text) + "',Daili='" + List.GetFormatStr(Daili.Text) + "',Jieqiaren='" + List.GetFormatStr(Jieqiaren.Text) + "',Lianxi='" + List.GetFormatStr(Lianxi.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"])+ "'";
            List.ExeSql(sql);
            // The log uses the posted Zhuti text, so the record is named by its edited subject.
            List.InsertLog("修改广告发布[" + Zhuti.Text + "]", "广告发布");
            // The return to GuangGao.aspx happens in the browser after the alert, unlike Button2,
            // which redirects on the server.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GuangGao.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuangGao.aspx");
        }
    }
}
