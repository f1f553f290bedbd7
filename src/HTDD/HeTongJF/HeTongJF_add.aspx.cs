/*
 * Adds a qp_crm_HeTongJF record. The first load makes the contract, product and date boxes
 * read-only and attaches client checks. Button1 inserts the form with the session's Username and
 * Realname and today's date, logs it and returns to HeTongJF.aspx. Button2 goes back without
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
using ixvetro.Public;

namespace mivetia.HTDD.HeTongJF
{
    public class HeTongJF_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox HtDdName;
        protected TextBox CpName;
        protected TextBox ShijianJh;
        protected TextBox Shuliang;
        protected TextBox Jieshouren;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox HtDd;
        protected TextBox CpId;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                BindAttribute();
            }
        }
        //属性
        public void BindAttribute()
        {
            // Web control attributes live in view state, so setting them only on the first load
            // still keeps them after postbacks.
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
		//增加
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql;

            sql = "insert into qp_crm_HeTongJF (Username,Realname,NowTimes,HtDd,CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('";
            sql += List.GetFormatStr(Convert.ToString(Session["Username"]));
            sql += "','" + List.GetFormatStr(Convert.ToString(Session["Realname"]));
            // NowTimes is stored as the server's short date string, so its format depends on the
            // server culture.
            sql += "','" + DateTime.Now.ToShortDateString();
            sql += "','" + List.GetFormatStr(HtDd.Text);
            // The ids are taken from HtDd and CpId, while CpName is used only for the log text.
            sql += "','" + List.GetFormatStr(CpId.Text);
            sql += "','" + List.GetFormatStr(ShijianJh.Text);
            sql += "','" + List.GetFormatStr(Shuliang.Text);
            sql += "','" + List.GetFormatStr(Jieshouren.Text);
            sql += "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql);

            //记录日志   
            List.InsertLog("新增交付记录[" + CpName.Text + "]", "交付记录");
            // The log entry written just above uses the CpName text; the script then alerts and
            // moves this window to HeTongJF.aspx.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTongJF.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Button2's onclick runs showwait before this postback redirects to the list without
            // saving.
            Response.Redirect("HeTongJF.aspx");
        }
    }
}
