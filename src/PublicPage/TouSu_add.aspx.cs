/*
 * Adds a complaint for the customer given by the query-string id. The first load shows the
 * customer name, the current time and the session user as receiver, fills the category list and
 * sets the read-only fields and the submit check. Button1_Click builds one INSERT from the form
 * fields and the session user, writes a log entry and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.PublicPage
{
    public partial class TouSu_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            //*************判断登陆超时*************
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {
                // With no id in the query string, Request.QueryString["id"] is null and ToString
                // throws.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                //绑定下拉框
                BindDroList();
                //绑定属性
                BindAttribute();
                // The timestamp is formatted in the server culture and is later stored as that
                // text.
                Shijian.Text = System.DateTime.Now.ToString();
                // The receiver is filled from the session's real name, and a missing "realname"
                // entry throws here.
                Jiedai.Text = Session["realname"].ToString();
            }
        }

        public void BindDroList()
        {
            //分类
            string Sql = "select * from qp_crm_DataFile where type=21 and ifdel=0";
            // The category list takes its entries from data-dictionary rows of type 21 that are
            // not marked deleted, with id as the value and Name as the text.
            list.Bind_DropDownList_kong(Fenlei, Sql, "id", "Name");
          
        }

        //绑定属性
        public void BindAttribute()
        {
            // This sets the HTML readonly attribute and not the TextBox.ReadOnly property, so the
            // browser blocks typing but the posted value is still read back on submit.
            KhName.Attributes.Add("readonly", "readonly");//使文本框只读 
            Shijian.Attributes.Add("readonly", "readonly");//使文本框只读

            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            string SqlInsert;
            //*************添加到数据库***************
            //添加到数据库
            SqlInsert = "insert into qp_crm_TouSu (KhId,Zhuti,Jiedai,Fenlei,Miaoshu,Shijian,Toushuren,Chengdu,Guocheng,Jieguo,JieshuSj,Fankui,Huifang,Beizhu,Username,Realname) values ('" + List.GetFormatStr(KhId.Text) + "','" +
                  List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(Jiedai.Text) + "','" +
                  List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(Miaoshu.Text) + "','" +
                  List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Toushuren.Text) + "','" +
                  List.GetFormatStr(Chengdu.SelectedValue) + "','" + List.GetFormatStr(Guocheng.Text) + "','" +
                  List.GetFormatStr(Jieguo.SelectedValue) + "','','" +
                  List.GetFormatStr(Fankui.Text) + "','" + List.GetFormatStr(Huifang.Text) + "','" +
                  List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "')";
            // The log entry is written after the insert, and both run before the success alert.
            List.ExeSql(SqlInsert);
            List.InsertLog("新增投诉处理[" + Zhuti.Text + "]", "投诉处理");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
