/*
 * A form that adds one row to qp_crm_GuangGao. After the session check, the first request fills
 * LeiXing from qp_crm_DataFile rows of type 28 and attaches client checks to both buttons.
 * Button1_Click inserts the form values with the session user, real name and today's date, logs
 * the subject, and sends the browser back to GuangGao.aspx. Button2_Click goes to GuangGao.aspx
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

namespace mivetia.ShiChang.GuangGao
{
    public partial class GuangGao_add : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This is built on every request, before the session check, so BindDroList always has
            // it.
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                }
            }
        }

        public void BindDroList()
        {
            string SqlDroT = "select * from qp_crm_DataFile where type=28 and ifdel=0";
            // Id is the item value and Name the shown text, so the inserted LeiXing is an id.
            list.Bind_DropDownList_kong(LeiXing, SqlDroT, "id", "Name");
        }
        public void BindAttribute()
        {
            // Each button posts back only when its client function returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Convert.ToString turns a missing session value into "". Nowtimes is today's date in
            // the server culture's short form. Every user-entered value passes through
            // List.GetFormatStr before it is quoted.
            string strOrder = @"insert into qp_crm_GuangGao  (Username,Realname,Nowtimes,Zhuti,Meiti,LeiXing,ShiJianbiao,Neirong,Feiyong,Daili,Jieqiaren,Lianxi,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(Meiti.Text) + "','" + List.GetFormatStr(LeiXing.SelectedValue) + "','" + List.GetFormatStr(ShiJianbiao.Text) + "','" + List.GetFormatStr(Neirong.Text) + "','" + List.GetFormatStr(Feiyong.Text) + "','" + List.GetFormatStr(Daili.Text) + "','" + List.GetFormatStr(Jieqiaren.Text) + "','" + List.GetFormatStr(Lianxi.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(strOrder);

            List.InsertLog("新增广告发布[" + Zhuti.Text + "]", "广告发布");
            // A script redirect is used so the alert shows before the list page loads.
            // Response.Redirect would skip the alert.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GuangGao.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GuangGao.aspx");
        }
    }
}
