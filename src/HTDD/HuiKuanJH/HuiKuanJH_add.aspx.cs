/*
 * Inserts one row into qp_crm_HuiKuanJH from the form fields plus the session's Username and
 * Realname, writes a log entry and sends the browser back to HuiKuanJH.aspx. Page_Load rejects
 * requests that have no session user. On the first load only, it sets client-side attributes
 * through BindAttribute. Button1_Click does the insert, while Button2_Click only navigates back
 * without saving.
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

namespace mivetia.HTDD.HuiKuanJH
{
    public partial class HuiKuanJH_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so no later page processing runs for an
                // expired session.
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {

                    BindAttribute();
                }
            }
        }
        /// <summary>
        /// 设置页面属性
        /// </summary>

        public void BindAttribute()
        {
            // Both fields are marked readonly in the browser, so they cannot be typed into
            // directly.
            HtDdName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            // Each handler returns the script function's result, which lets chknull or showwait
            // cancel the postback by returning false.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // NowTimes holds only the short date of the server clock, so entries made on the same
            // day share one value. Each form and session value passes through GetFormatStr before
            // it is concatenated into the statement.
            String ConSql = "insert into qp_crm_HuiKuanJH (Username,Realname,NowTimes,HtDd,HuikuanRq,Qici,Jine,WbBeizhu,Huikuan,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(HuikuanRq.Text) + "','" + List.GetFormatStr(Qici.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(WbBeizhu.Text) + "','" + List.GetFormatStr(Huikuan.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(ConSql);
            // The log entry is written after the insert, and the alert script then moves the
            // browser to the list page.
            List.InsertLog("新增回款计划", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HuiKuanJH.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJH.aspx");
        }
    }
}
