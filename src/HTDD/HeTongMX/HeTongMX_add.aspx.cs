/*
 * Adds one delivery plan row to qp_crm_DingDanMx from the form on postback, stamped with the
 * session user and the current date. It then logs the entry and returns to HeTongMX.aspx. On first
 * load it only sets read-only and client check attributes.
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

namespace mivetia.HTDD.HeTongMX
{
    public partial class HeTongMX_add : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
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
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                }
            }
        }
        //绑定属性
        public void BindAttribute()
        {
            // Set as HTML attributes, so users cannot type in these boxes, yet their posted values
            // still reach Button1_Click.
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            // chknull runs before the postback, and a false return stops the insert.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }


        //增加
        protected void Button1_Click(object sender, EventArgs e)
        {
            String sqlinsert;
            // NowTimes is today's date as a short date string in the server culture. ShijianSj is
            // left empty and Chuku is fixed at 1. HtDd and JfJL have single quotes doubled, and
            // the other fields pass through GetFormatStr.
            sqlinsert = "insert into qp_crm_DingDanMx (Username,Realname,NowTimes,HtDd,CpId,ShijianJh,ShijianSj,Danjia,Shuliang,Zhekou,Zongjia,Chuku,Beizhu,JfJL) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + HtDd.Text.Replace("'", "''") + "','" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(ShijianJh.Text) + "','','" + List.GetFormatStr(Danjia.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Zhekou.Text) + "','" + List.GetFormatStr(Zongjia.Text) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + JfJL.SelectedValue.Replace("'", "''") + "')";
            List.ExeSql(sqlinsert);
            List.InsertLog("新增交付计划[" + CpName.Text + "]", "合同/订单");

            // The script shows the confirmation first and only then moves the browser to the list
            // page.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTongMX.aspx'</script>");
        }

        //返回
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTongMX.aspx");
        }

    }
}
