/*
 * Form page for adding a qp_crm_KeFu record for one customer. On the first request with a session
 * username, Page_Load fills the customer label and KhId from the id query value, binds three
 * drop-down lists, and marks the name and time boxes read-only. It also prefills the start time
 * and Zhixingren. Button1_Click then builds one insert from the posted controls and session
 * values, runs it, writes a log entry, and alerts before closing the window. Without a session
 * username, the page alerts, redirects the parent window and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace mivetia.PublicPage
{
    public partial class KeFu_add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This must run before BindDroList, which calls list. The field starts as null and
            // here wraps the page's shared List instance.
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {

                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // ToString on a missing id query value throws NullReferenceException. KhId
                    // keeps the raw value, while KhName gets the TypeCode output for the formatted
                    // one.
                    KhName.Text = List.TypeCode("qp_crm_Customer", List.GetFormatStr(Request.QueryString["id"].ToString()));
                    KhId.Text = Request.QueryString["id"].ToString();

                    BindDroList();
                    BindAttribute();
                    KaishiSj.Text = DateTime.Now.ToString();
                    // This throws if the realname session key was never set, even when username is
                    // present.
                    Zhixingren.Text = Session["realname"].ToString();
                }
            }
        }
        #region 绑定下拉菜单
        /// <summary>
        /// Each call binds a value field and a text field. For normalcontent, realname serves as
        /// both.
        /// </summary>
        public void BindDroList()
        {
            String SqlDrop;
            //存放执行人
            SqlDrop = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, SqlDrop, "realname", "realname");
            //分类
            SqlDrop = "select * from qp_crm_DataFile where type=23 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, SqlDrop, "id", "Name");
            //沟通方式
            SqlDrop = "select * from qp_crm_DataFile where type=24 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, SqlDrop, "id", "Name");
        }
        #endregion
        #region 只读属性
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            KaishiSj.Attributes.Add("readonly", "readonly");
            KaishiSj.Attributes.Add("readonly", "readonly");
            JieshuSj.Attributes.Add("readonly", "readonly");
            // The browser runs chknull first, and a false return cancels the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        #endregion

        Db List = new Db();
        /// <summary>
        /// This stays null until Page_Load assigns it, so BindDroList must not be called before
        /// then.
        /// </summary>
        BindDrowDownList list = null;
        //提交
        protected void Button1_Click(object sender, EventArgs e)
        {
            string SqlNode;
            // Fourteen values are inserted in the listed column order, each passed through
            // GetFormatStr and wrapped in single quotes. Convert.ToString turns a missing session
            // key into an empty string instead of throwing.
            SqlNode = "insert into qp_crm_KeFu (KhId,Zhuti,Fenlei,Fangshi,KaishiSj,JieshuSj,LianXiRen,Zhuangtai,Zhixingren,Fuwu,Fankui,Beizhu,Username,Realname) values ('"
                + List.GetFormatStr(KhId.Text) + "','"
                + List.GetFormatStr(Zhuti.Text) + "','"
                + List.GetFormatStr(Fenlei.SelectedValue) + "','"
                + List.GetFormatStr(Fangshi.SelectedValue) + "','"
                + List.GetFormatStr(KaishiSj.Text) + "','"
                + List.GetFormatStr(JieshuSj.Text) + "','"
                + List.GetFormatStr(LianXiRen.Text) + "','"
                + List.GetFormatStr(Zhuangtai.SelectedValue) + "','"
                + List.GetFormatStr(Zhixingren.Text) + "','"
                + List.GetFormatStr(Fuwu.Text) + "','"
                + List.GetFormatStr(Fankui.Text) + "','"
                + List.GetFormatStr(Beizhu.Text) + "','"
                + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','"
                + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "')";
            List.ExeSql(SqlNode);
            // This runs only after ExeSql returns. If the insert throws, neither the log entry nor
            // the alert follows.
            List.InsertLog("新增客服记录[" + Zhuti.Text + "]", "客服记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
