/*
 * Adds one row to qp_crm_KuFang from a form with a name, a KcUsername/KcRealname pair and a
 * drop-down choice. On first load the drop-down is filled from qp_crm_DataFile rows of type 70
 * with ifdel=0. Button1_Click then writes the insert, logs it and sends the browser back to
 * KuFang.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.KCGL.KuFang
{
    public class KuFang_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Name;
        protected DropDownList DropShengfen;
        protected TextBox KcRealname;
        protected Button Button1;
        protected Button Button2;
        protected TextBox KcUsername;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user the page shows an alert, sends the parent window to the main
            // page and ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    string sqlid = "select * from qp_crm_DataFile where type in (70) and ifdel=0 ";
                    // Item values are DataFile ids and item texts are their Name; Button1_Click
                    // stores the chosen id in the did column.
                    list.Bind_DropDownList_kong(DropShengfen, sqlid, "id", "Name");
                  
                    BindAttribute();
                }
            }
        }
        public void BindAttribute()
        {
            // KcRealname cannot be typed into; chknull runs before submit, and a false return
            // cancels the postback.
            KcRealname.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string shenid = "";
            // An empty selection leaves did as an empty string in the insert.
            if (!DropShengfen.SelectedValue.Equals(""))
            {
                shenid = DropShengfen.SelectedValue;
            }

            // Ifdel is written as '0', matching the ifdel=0 filter used by the queries in these
            // pages.
            string InstStr = "insert into qp_crm_KuFang (Name,KcUsername,KcRealname,Ifdel,did) values ('" + List.GetFormatStr(Name.Text) + "','" + List.GetFormatStr(KcUsername.Text) + "','" + List.GetFormatStr(KcRealname.Text) + "','0','" + List.GetFormatStr(shenid) + "')";
            List.ExeSql(InstStr);
            List.InsertLog("新增仓库设置", "仓库设置");
            // After the insert and the log entry, the script shows a success alert and navigates
            // to the list page KuFang.aspx.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='KuFang.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("KuFang.aspx");
        }
    }

}
