/*
 * Adds one customer-care record. The first GET fills two drop-downs, sets the date box to today
 * and makes two text boxes read-only. The submit handler builds one insert into qp_crm_GuanHuai
 * from the form fields and the session user, writes a log entry and sends the browser back to
 * GuanHuai.aspx. Every request first checks the session and stops with a script alert when it is
 * gone.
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
namespace mivetia.Customer
{
    public partial class GuanHuai_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();//实例化类


        /// <summary>
        /// Set in Page_Load around List, so it shares that Db instance; it is null until then.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;//绑定下拉框 
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no session user the response ends here, so neither the binding below nor any
            // click handler runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                // Binding only on the first request keeps the user's postback selections from
                // being reset before Button1_Click reads them.
                if (!Page.IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                    Shijian.Text = System.DateTime.Now.ToShortDateString();
                }
            }
        }

        //绑定下拉框
        public void BindDroList()
        {
            string sqlall = "select realname from qp_crm_Username where  1=1";
            // The realname column is passed for both value and text, so the selected value is the
            // display name itself.
            list.Bind_DropDownList_kong(normalcontent, sqlall, "realname", "realname");

            string all = "select * from qp_crm_DataFile where type=10 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, all, "id", "Name");
        }


        /// <summary>
        /// 添加控件属性
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            // The onclick returns the client function's result, so a false return cancels the
            // postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";//防止提交

            Button2.Attributes["onclick"] = "javascript:return showwait();";//防止提交   
        }



        /// <summary>
        /// 添加信息
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Username and Realname are taken from the session rather than the form, and SetTimes
            // is the server's current short date, not the Shijian box.
            string sql = "insert into qp_crm_GuanHuai   (KhId,Lxr,Zhuti,Shijian,Neirong,Zhixingren,Leixing,Fankui,Beizhu,Username,Realname,SetTimes) values ('" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Lxr.Text) + "','" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Neirong.Text) + "','" + List.GetFormatStr(Zhixingren.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Fankui.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(sql);

            // Written only after ExeSql returns; the log text carries Zhuti as typed.
            List.InsertLog("新增客户关怀[" + Zhuti.Text + "]", "客户关怀");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GuanHuai.aspx'</script>");

            
        }


        /// <summary>
        /// 取消添加
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuanHuai.aspx");
        }





    }
}
