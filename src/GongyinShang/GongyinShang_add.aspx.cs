/*
 * Shows a form for adding a qp_crm_GongyinShang row. For a logged-in user, the first load fills
 * two dropdowns from qp_crm_DataFile. Button1 then inserts the row, writes a log entry and sends
 * the browser back to GongyinShang.aspx. Button2 returns to that page without saving.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.GongyinShang
{
    public partial class GongyinShang_add : System.Web.UI.Page
    {
        /// <summary>
        /// Shared Db helper used for formatting text, running the insert and logging. The list
        /// field wraps it for dropdown binding and is rebuilt in Page_Load on every request.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user, the page writes an alert script that moves the parent window
            // to /main_d.aspx. Response.End then stops the request, so no binding or click handler
            // runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Dropdown items and client handlers are set only on the first request. Postbacks
                // keep what was bound then.
                if (!IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                }
            }
        }
        public void BindDroList()
        {
            // Both lists come from the same table, separated by type 29 and type 30. Each shows
            // Name and posts id.
            string fenlei = "select * from qp_crm_DataFile where type=29 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, fenlei, "id", "Name");
            string dengji = "select * from qp_crm_DataFile where type=30 and ifdel=0";
            list.Bind_DropDownList_kong(Dengji, dengji, "id", "Name");
        }
        public void BindAttribute()
        {
            // If chknull or showwait returns false, the browser cancels the postback, so the
            // matching server click handler never runs.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Every text box passes through List.GetFormatStr before concatenation. Dropdown
            // values go in as selected, and IfDel is always written as '0'.
            string sql = "insert into qp_crm_GongyinShang  (ZhuJi,Mingcheng,Fenlei,Dengji,JianJie,GuoJia,Dianhua,Shengfen,Chuanzheng,Chengshi,Wangzhi,YouBian,Dizhi,Remark,IfDel) values ('" + List.GetFormatStr(ZhuJi.Text) + "','" + List.GetFormatStr(Mingcheng.Text) + "','" + Fenlei.SelectedValue + "','" + Dengji.SelectedValue + "','" + List.GetFormatStr(JianJie.Text) + "','" + List.GetFormatStr(GuoJia.Text) + "','" + List.GetFormatStr(Dianhua.Text) + "','" + List.GetFormatStr(Shengfen.Text) + "','" + List.GetFormatStr(Chuanzheng.Text) + "','" + List.GetFormatStr(Chengshi.Text) + "','" + List.GetFormatStr(Wangzhi.Text) + "','" + List.GetFormatStr(YouBian.Text) + "','" + List.GetFormatStr(Dizhi.Text) + "','" + List.GetFormatStr(Remark.Text) + "','0')";
            List.ExeSql(sql);
            List.InsertLog("新增供应商管理[" + ZhuJi.Text + "]", "供应商管理");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GongyinShang.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShang.aspx");
        }
    }
}
