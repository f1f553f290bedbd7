/*
 * Edits one payment record in qp_crm_HuiKuanJL, chosen by the id in the query string. On first
 * load it fills the Fangshi and Fenlei dropdowns from qp_crm_DataFile, then reads the record and
 * copies its columns into the form. The dropdowns are bound before the record is read so that
 * setting SelectedValue can find the stored values among their items. Button1 writes every field
 * back in one UPDATE, logs the change and sends the browser back to HuiKuanJL.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace mivetia.HTDD.HuiKuanJL
{
    public class HuiKuanJL_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox HtDdName;
        protected TextBox HuikuanRq;
        protected DropDownList Qici;
        protected TextBox Jine;
        protected TextBox WbBeizhu;
        protected RadioButtonList Fapiao;
        protected DropDownList Fangshi;
        protected DropDownList Fenlei;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox HtDd;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        //实例化绑定下拉列表对象

        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Rejects requests without a session username with the same timeout script used by the
        /// list pages; Response.End stops further processing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    //绑定下拉菜单
                    BindAttribute();
                    // The local strings Fangshi and Fenlei hold queries, while this.Fangshi and
                    // this.Fenlei are the dropdowns; each list takes "id" as its value and "Name"
                    // as its text.
                    string Fangshi = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    list.Bind_DropDownList_kong(this.Fangshi, Fangshi, "id", "Name");
                    string Fenlei = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(this.Fenlei, Fenlei, "id", "Name");


                    // When no row matches the id, the form is left blank.
                    string Sql = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader aa = List.GetList(Sql);
                    if (aa != null && aa.Read() == true)
                    {
                        this.HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", aa["HtDd"].ToString());
                        this.HtDd.Text = aa["HtDd"].ToString();
                        // Reduced to a short date in the server culture; DateTime.Parse throws if
                        // the stored value is not a date.
                        this.HuikuanRq.Text = DateTime.Parse(aa["HuikuanRq"].ToString()).ToShortDateString();
                        // Setting SelectedValue to a value missing from a list's items throws in
                        // ASP.NET, so each stored value must exist among the bound or declared
                        // items.
                        this.Qici.SelectedValue = aa["Qici"].ToString();
                        this.Jine.Text = aa["Jine"].ToString();
                        this.WbBeizhu.Text = aa["WbBeizhu"].ToString();
                        this.Fapiao.SelectedValue = aa["Fapiao"].ToString();
                        this.Fangshi.SelectedValue = aa["Fangshi"].ToString();
                        this.Fenlei.SelectedValue = aa["Fenlei"].ToString();
                        this.Beizhu.Text = aa["Beizhu"].ToString();
                    }
                    if (aa != null) aa.Close();
                }
            }
        }
        //给文本框绑定客户端属性
        public void BindAttribute()
        {
            this.HtDdName.Attributes.Add("readonly", "readonly");

            this.HuikuanRq.Attributes.Add("readonly", "readonly");

            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Writes back every field, including the dropdown values. int.Parse on the
            // query-string id throws on a missing or non-numeric id before ExeSql runs.
            string Sql = "Update qp_crm_HuiKuanJL   Set HtDd='" + List.GetFormatStr(HtDd.Text)
                                                + "',HuikuanRq='" + List.GetFormatStr(HuikuanRq.Text)
                                                + "',Qici='" + Qici.SelectedValue
                                                + "',Jine='" + List.GetFormatStr(Jine.Text)
                                                + "',WbBeizhu='" + List.GetFormatStr(WbBeizhu.Text)
                                                + "',Fapiao='" + Fapiao.SelectedValue
                                                + "',Fangshi='" + Fangshi.SelectedValue
                                                + "',Fenlei='" + Fenlei.SelectedValue
                                                + "',Beizhu='" + List.GetFormatStr(Beizhu.Text)
                                                + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            this.List.ExeSql(Sql);
            List.InsertLog("修改回款记录", "合同/订单");
            // The browser shows a success alert and then loads the list page through script, not a
            // server redirect.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HuiKuanJL.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {

            // Leaves without saving.
            Response.Redirect("HuiKuanJL.aspx");
        }
    }

}
