/*
 * Adds a printed-material record to qp_crm_YinShuaPin from a form. The first request only attaches
 * client-side checks to the two buttons. Button1 inserts the form values with the session user and
 * today's date, logs the action and returns to the list through script. Button2 redirects straight
 * back to YinShuaPin.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.ShiChang.YinShuaPin
{
    public partial class YinShuaPin_add : System.Web.UI.Page
    {
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                this.BindAttribute();
            }
        }
      
        public void BindAttribute()
        {
            // Button1 posts back only if chknull returns true, and Button2 proceeds only if
            // showwait returns true.
            this.Button1.Attributes["onclick"] = "javascript:return chknull();";
            this.Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
           // Yinliang is written to both the Yinliang and Kucun columns, so a new record starts
           // with stock equal to the printed quantity; entering 500, for example, stores 500 in
           // both. Twelve columns are matched by twelve values in the same order, and every text
           // value goes through GetFormatStr.
           string strsql = "insert into qp_crm_YinShuaPin " +
                                " (Username,Realname,Nowtimes,Mingcheng,Yinliang,Kucun,Zongjia,Danwei,Miaoshu,YinShua,JieQiaRen,LianXi) " +
                                "values " +
                                "('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "'," +
                                "'" + List.GetFormatStr(Mingcheng.Text) + "','" +                                
                                "" + List.GetFormatStr(Yinliang.Text) + "','" +
                                "" + List.GetFormatStr(Yinliang.Text) + "','" +
                                "" + List.GetFormatStr(Zongjia.Text) + "','" +
                                "" + List.GetFormatStr(Danwei.Text) + "','" +
                                "" + List.GetFormatStr(Miaoshu.Text) + "','" +
                                "" + List.GetFormatStr(YinShua.Text) + "','" +
                                "" + List.GetFormatStr(JieQiaRen.Text) + "','" +
                                "" + List.GetFormatStr(LianXi.Text) + "')";   
            List.ExeSql(strsql);
            // The log entry is named by the Mingcheng text, under the category 印刷品管理.
            List.InsertLog("新增印刷品[" + Mingcheng.Text + "]", "印刷品管理");
            // Unlike Button2's server-side redirect, this handler returns to the list through
            // script after the success alert.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='YinShuaPin.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPin.aspx");
        }
    }
}
