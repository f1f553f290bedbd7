/*
 * Adds a payment record for a purchase order whose id arrives in the query string. First load
 * fills the method (type 31) and category (type 18) lists from qp_crm_DataFile and shows the
 * order's name; submit inserts a qp_crm_FuKuanJL row that takes CgId straight from the query id,
 * logs the action and closes the window. No invoice row is read or changed here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.CaiGou
{
    public partial class FuKuanJL_add : System.Web.UI.Page
    {
        /// <summary>
        /// 页面所用到针对数据库相关操作的对象实例
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// 页面所用到针对网页界面下拉列表绑定操作的对象实例
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no login session the parent frame goes to /main_d.aspx and Response.End ends
            // the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            else
            {
                // Binding only on the first request lets view state keep the user's choices for
                // Button1_Click.
                if (!this.IsPostBack)
                {
                    BindAttribute();
                    //绑定付款方式下拉列表
                    string sql = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    list.Bind_DropDownList_kong(Fangshi, sql, "id", "Name");
                    //绑定付款分类下拉列表
                    string sql1 = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, sql1, "id", "Name");
                    // The id is a qp_crm_CaiGou key, not a payment id; ToString throws
                    // NullReferenceException when id is absent from the query string.
                    this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", Request.QueryString["id"].ToString());
                }
            }
        }

        /// <summary>
        /// 这个方法用来绑定页面中相关控件的只读属性和提交按钮的JS验证方法
        /// </summary>
        public void BindAttribute()
        {
            // readonly is set as a plain HTML attribute, so the browser blocks typing yet still
            // posts the value back, which Button1_Click needs for HuikuanRq.
            this.CgName.Attributes.Add("readonly", "readonly");
            this.HuikuanRq.Attributes.Add("readonly", "readonly");
            // A false return from the onclick handler cancels the postback, so Button1_Click runs
            // only when chknull() lets it.
            this.Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // CgId is read again from the query string, so the form must post back to the URL that
            // carried id; Qici, Fapiao, Fangshi and Fenlei store the selected values, not their
            // display text.
            string sqlstr = "insert into qp_crm_FuKuanJL (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"]))
                            + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(Request.QueryString["id"].ToString())
                            + "','" + List.GetFormatStr(this.HuikuanRq.Text) + "','" + List.GetFormatStr(this.Qici.SelectedValue) + "','" + List.GetFormatStr(this.Jine.Text)
                            + "','" + List.GetFormatStr(this.WbBeizhu.Text) + "','" + List.GetFormatStr(this.Fapiao.SelectedValue) + "','" + List.GetFormatStr(this.Fangshi.SelectedValue)
                            + "','" + List.GetFormatStr(this.Fenlei.SelectedValue) + "','" + List.GetFormatStr(this.Beizhu.Text) + "')";
            List.ExeSql(sqlstr);
            // The log entry is written only after ExeSql returns.
            List.InsertLog("新增付款记录", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
