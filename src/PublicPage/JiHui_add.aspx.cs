/*
 * Records a sales-opportunity row tied to the record id given in the query string. On the first
 * request, Page_Load checks the session, binds the Laiyuan and Jieduan choices, marks the date
 * boxes readonly and shows the name from TypeCode. It also pre-fills Shijian with today's date.
 * Button1_Click turns the posted form into an insert on qp_crm_JiHui, passes it to ExeSql and logs
 * it via InsertLog. It then alerts and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.PublicPage
{
    public class JiHui_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox Zhuti;
        protected TextBox Shijian;
        protected DropDownList Laiyuan;
        protected TextBox Tigongren;
        protected TextBox Xuqiu;
        protected TextBox QdRiqi;
        protected TextBox Jine;
        protected DropDownList Jieduan;
        protected DropDownList Keneng;
        protected RadioButtonList Zhuangtai;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox KhId;

        Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            //判断是否登录SESSION失效
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            if (!this.IsPostBack)
            {
                BindDroList();
                BindAttribute();
                // The name is looked up in qp_crm_Customer by the id query value; if that value is
                // missing, ToString throws.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                // Defaults to today's short date in the server culture; the readonly attribute
                // keeps users from typing over it.
                Shijian.Text = System.DateTime.Now.ToShortDateString();
            }
        }
        public void BindDroList() //绑定下拉菜单
        {
            string Sql = "select * from qp_crm_DataFile where type=13 and ifdel=0";
            // Type 13 rows feed Laiyuan, and type 14 rows feed Jieduan below; Keneng and Zhuangtai
            // are not filled here.
            list.Bind_DropDownList_kong(Laiyuan, Sql, "id", "Name");

            string Sql1 = "select * from qp_crm_DataFile where type=14 and ifdel=0";
            list.Bind_DropDownList_kong(Jieduan, Sql1, "id", "Name");
        }
        public void BindAttribute()//添加控件属性
        {
            QdRiqi.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
          // There are 16 columns and 16 quoted values in matching order; NowTimes and JdShijian
          // both get the same short date string. Jine goes in as quoted text, as typed.
          string sql = "insert into qp_crm_JiHui (Zhuti,KhId,Shijian,Laiyuan,Tigongren,Xuqiu,QdRiqi,Jine,Jieduan,Keneng,Zhuangtai,Beizhu,Username,Realname,NowTimes,JdShijian) values ('" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(Request.QueryString["id"].ToString()) + "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Laiyuan.SelectedValue) + "','" + List.GetFormatStr(Tigongren.Text) + "','" + List.GetFormatStr(Xuqiu.Text) + "','" + List.GetFormatStr(QdRiqi.Text) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(Jieduan.SelectedValue) + "','" + List.GetFormatStr(Keneng.SelectedValue) + "','" + List.GetFormatStr(Zhuangtai.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + System.DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(sql);
            // Logs the unformatted Zhuti text under the category that follows it.
            List.InsertLog("新增销售机会[" + Zhuti.Text + "]",  "销售机会");

            // The page still renders after this script, because the response is not ended.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
