/*
 * Creates a customer-care record in qp_crm_GuanHuai for the customer whose id arrives in the query
 * string. On the first request it shows the customer name and id, binds two drop-downs, sets
 * read-only attributes and pre-fills today's date. Button1 inserts the form values together with
 * the session user and today's date, writes a log entry and closes the window; the client function
 * chknull decides whether that submit happens at all.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.PublicPage
{
    public partial class GuanHuai_add : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // Request.QueryString["id"].ToString() throws if id is absent; the id is looked up
                // in qp_crm_Customer for the display name and also kept in the KhId text box so
                // the insert can read it back on postback.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                this.BindDroList();
                this.BindAttribute();
                Shijian.Text = System.DateTime.Now.ToShortDateString(); 
            }
        }

        /// <summary>
        /// Binds normalcontent with every user's realname as both value and text, and binds Leixing
        /// with qp_crm_DataFile rows of type 10 whose ifdel is 0, using id as value and Name as
        /// text.
        /// </summary>
        public void BindDroList()
        {
            string strsql = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, strsql, "realname", "realname");

            string strsql1 = "select * from qp_crm_DataFile where type=10 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, strsql1, "id", "Name");


        }
        public void BindAttribute()
        {
            // readonly is added as an HTML attribute, so the browser blocks editing of Shijian
            // while its pre-filled date is still submitted with the form.
            KhName.Attributes.Add("readonly", "readonly");                                                             
            Shijian.Attributes.Add("readonly", "readonly");
            // The submit posts back only when the client function chknull returns true.
            this.Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Twelve columns are matched by twelve values in the same order, so any added field
            // has to go into both lists at the same position; each user-entered value passes
            // through GetFormatStr before quoting, Leixing stores the selected DataFile id, and
            // SetTimes gets today's short date string.
            string strsql = "insert into qp_crm_GuanHuai " +
                                "  (KhId,Lxr,Zhuti,Shijian,Neirong,Zhixingren,Leixing,Fankui,Beizhu,Username,Realname,SetTimes) " +
                                "values " +
                                "('" + List.GetFormatStr(KhId.Text) + "','" +                              
                                "" + List.GetFormatStr(Lxr.Text) + "','" +
                                "" + List.GetFormatStr(Zhuti.Text) + "','" +
                                "" + List.GetFormatStr(Shijian.Text) + "','" +
                                "" + List.GetFormatStr(Neirong.Text) + "','" +
                                "" + List.GetFormatStr(Zhixingren.Text) + "','" +
                                "" + List.GetFormatStr(Leixing.SelectedValue) + "','" +
                                "" + List.GetFormatStr(Fankui.Text) + "','" +
                                "" + List.GetFormatStr(Beizhu.Text) + "','" +
                                "" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" +
                                "" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" +
                                "" + System.DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(strsql);
            // The log entry uses the Zhuti text as entered, under the category 客户关怀.
            List.InsertLog("新增客户关怀[" + Zhuti.Text + "]", "客户关怀");
            // Shows a success alert, then closes the popup window.
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }       
    }
}
