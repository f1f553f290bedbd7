/*
 * Adds one complaint record. The first load fills the category list, makes the customer-name and
 * time boxes read-only, and prefills the time with the server's current time and the handler with
 * the session's real name. On submit it builds a single insert from the form controls and session
 * values, writes a log entry, then uses a script to alert and move the browser back to the list
 * page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.KHFW.TouSu
{
    public partial class TouSu_add : System.Web.UI.Page
    {
        /// <summary>
        /// Same helper as the list page; the binder below is created from it in Page_Load.
        /// </summary>
        Db List = new Db();
        BindDrowDownList list = null;        
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Has to come before the prefill below, which calls ToString on Session["realname"].
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindDroList();   
                BindAttribute();

                // Set only on first load so a posted-back value is not overwritten;
                // DateTime.Now.ToString formats with the server's culture.
                Shijian.Text = System.DateTime.Now.ToString();
                Jiedai.Text = Session["realname"].ToString();
            }
            
        }

        /// <summary>
        /// 下拉列表
        /// </summary>
        public void BindDroList()
        {
            string strSql = "select * from qp_crm_DataFile where type=21 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, strSql, "id", "Name");
        }
        /// <summary>
        /// 客户端属性
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");            
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // JieshuSj is inserted as an empty string; every other value passes through
            // List.GetFormatStr before being quoted, and Convert.ToString turns a missing session
            // entry into "".
            string strSql = "insert into qp_crm_TouSu (KhId,Zhuti,Jiedai,Fenlei,Miaoshu,Shijian,Toushuren,Chengdu,Guocheng,Jieguo,JieshuSj,Fankui,Huifang,Beizhu,Username,Realname) values ('" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(Jiedai.Text) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(Miaoshu.Text) + "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Toushuren.Text) + "','" + List.GetFormatStr(Chengdu.SelectedValue) + "','" + List.GetFormatStr(Guocheng.Text) + "','" + List.GetFormatStr(Jieguo.SelectedValue) + "','','" + List.GetFormatStr(Fankui.Text) + "','" + List.GetFormatStr(Huifang.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "')";
            List.ExeSql(strSql);
            List.InsertLog("新增投诉处理[" + Zhuti.Text + "]", "投诉处理");
            // A script is written instead of Response.Redirect so the alert shows before the
            // browser returns to the list.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='TouSu.aspx'</script>");          
        }

        /// <summary>
        /// 返回操作
        /// </summary>
        
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("TouSu.aspx");
        }
    }
}
