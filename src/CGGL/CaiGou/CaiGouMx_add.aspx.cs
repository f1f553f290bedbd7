/*
 * Adds a qp_crm_CaiGouMx row to the purchase whose id comes in the query string. On the first
 * request Page_Load puts what TypeCodecrm returns for that id into CgName and calls BindAttribute.
 * Button1_Click builds one insert from the session user, today's date, the query id and the form
 * fields. It runs the insert, writes a log entry and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouMx_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null) //用户未登录
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End ends the request, so the postback handlers never run for a session
                // with no username.
                Response.End();
            }
            else                               //用户已登录
            {
                if (!Page.IsPostBack)
                {
                    CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", Request.QueryString["id"].ToString());
                    BindAttribute();
                }
            }
        }
        public void BindAttribute()
        {
            // readonly is rendered as an HTML attribute: it stops typing in the browser, but the
            // box's value is still posted and read by Button1_Click.
            CgName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            // Returning false from chknull cancels the click in the browser, so no postback
            // reaches Button1_Click.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        /// <summary>
        /// ShijianSj is inserted as an empty string and Chuku as the constant '1'; every value,
        /// numbers included, goes into the SQL quoted. JfJL takes the selected value of the radio
        /// list.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //插入
            string sql = "insert into qp_crm_CaiGouMx (Username,Realname,NowTimes,CgId,"
                + "CpId,ShijianJh,ShijianSj,Danjia,Shuliang,Zhekou,Zongjia,Chuku,Beizhu,JfJL) values ('"
                 + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString()
                 + "','" + List.GetFormatStr(Request.QueryString["id"].ToString())
                 + "','" + List.GetFormatStr(CpId.Text)
                 + "','" + List.GetFormatStr(ShijianJh.Text)
                 + "','','" + List.GetFormatStr(Danjia.Text)
                 + "','" + List.GetFormatStr(Shuliang.Text)
                 + "','" + List.GetFormatStr(Zhekou.Text)
                 + "','" + List.GetFormatStr(Zongjia.Text)
                 + "','1"
                 + "','" + List.GetFormatStr(Beizhu.Text)
                 + "','" + List.GetFormatStr(JfJL.SelectedValue) + "')";
            List.ExeSql(sql);
            // The log entry names the product by the text in the CpName box.
            List.InsertLog("新增交付计划[" + CpName.Text + "]", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

    }
}
