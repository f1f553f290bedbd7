/*
 * Edits one customer-care record, chosen by the id in the query string. On the first GET the page
 * fills the two dropdowns, sets client attributes, then loads the record into the form. Saving
 * writes every field back in one UPDATE, logs the change and sends the browser to the list page.
 * The dropdowns must be bound before the record loads, because setting Leixing.SelectedValue needs
 * its items present.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.Customer
{
    public class GuanHuai_update : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox KhName;
        protected System.Web.UI.WebControls.TextBox Zhuti;
        protected System.Web.UI.WebControls.TextBox Shijian;
        protected System.Web.UI.WebControls.TextBox Lxr;
        protected System.Web.UI.WebControls.TextBox Neirong;
        protected System.Web.UI.WebControls.TextBox Zhixingren;
        protected System.Web.UI.WebControls.DropDownList normalcontent;
        protected System.Web.UI.WebControls.DropDownList Leixing;
        protected System.Web.UI.WebControls.TextBox Fankui;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox KhId;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Created at the start of Page_Load from the Db helper; BindDroList depends on it being
        /// set first.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // Binding runs before the record is read. Otherwise Leixing has no items, and
                    // setting SelectedValue to a value not in the list throws.
                    BindDroList();
                    BindAttribute();
                    string strSql = "select * from qp_crm_GuanHuai where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader list1 = List.GetList(strSql);
                    if (list1 != null && list1.Read())
                    {
                        // KhId keeps the raw customer id that is saved back, while KhName only
                        // shows a display value derived from it.
                        KhName.Text = List.TypeCode("qp_crm_Customer", list1["KhId"].ToString());
                        KhId.Text = list1["KhId"].ToString();
                        Lxr.Text = list1["Lxr"].ToString();
                        Zhuti.Text = list1["Zhuti"].ToString();
                        // Shijian is reduced to a date-only string, which is also the text written
                        // back on save.
                        Shijian.Text = DateTime.Parse(list1["Shijian"].ToString()).ToShortDateString();
                        Neirong.Text = list1["Neirong"].ToString();
                        Zhixingren.Text = list1["Zhixingren"].ToString();
                        Leixing.SelectedValue = list1["Leixing"].ToString();
                        Fankui.Text = list1["Fankui"].ToString();
                        Beizhu.Text = list1["Beizhu"].ToString();
                    }
                    if (list1 != null)
                    {
                        list1.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Both lists come from the database: normalcontent gets user real names, and Leixing gets
        /// type-10 entries that are not deleted, keyed by id.
        /// </summary>
        public void BindDroList()
        {
            string sSql = "select realname from qp_crm_Username where 1=1";
            list.Bind_DropDownList_kong(normalcontent, sSql, "realname", "realname");
            string sSqls = "select * from qp_crm_DataFile where type=10 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, sSqls, "id", "Name");
        }
        /// <summary>
        /// KhName and Shijian become readonly in the browser. Save runs chknull and Back runs
        /// showwait, and each cancels the postback when its script returns false.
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
            // The id from the query string passes through int.Parse, so a non-numeric id throws
            // before any SQL runs. Leixing.SelectedValue is the dropdown's id value.
            string sSql = "Update qp_crm_GuanHuai   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Lxr='" + List.GetFormatStr(Lxr.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Neirong='" + List.GetFormatStr(Neirong.Text) + "',Zhixingren='" + List.GetFormatStr(Zhixingren.Text) + "',Leixing='" + Leixing.SelectedValue + "',Fankui='" + List.GetFormatStr(Fankui.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sSql);
            List.InsertLog("修改客户关怀[" + Zhuti.Text + "]", "客户关怀");
            // The alert and redirect are done by script, so the success message shows before the
            // list page loads.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GuanHuai.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuanHuai.aspx");
        }
    }
}
