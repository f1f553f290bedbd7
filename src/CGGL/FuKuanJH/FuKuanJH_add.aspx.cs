/*
 * Adds one payment-plan row to qp_crm_FuKuanJH for a purchase order chosen in a selection window,
 * then logs it. Page_Load rejects requests without a session and, on first load only, makes the
 * order name and date fields readonly and attaches client checks to the buttons. Button1_Click
 * validates the order id, date and amount on the server, writes an alert and returns on the first
 * failure, and otherwise inserts the row and sends the browser back to the list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.CGGL.FuKuanJH
{
    /// <summary>
    /// 新增付款计划（采购单在选择窗口中选取）
    /// </summary>
    public partial class FuKuanJH_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so nothing else on the page is rendered for
                // an expired session.
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    CgName.Attributes.Add("readonly", "readonly");
                    HuikuanRq.Attributes.Add("readonly", "readonly");
                    Button1.Attributes["onclick"] = "javascript:return chknull();";
                    Button2.Attributes["onclick"] = "javascript:return showwait();";
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int cgId, qici, huikuan;
            DateTime huikuanRq;
            decimal jine;
            if (Session["username"] == null)
            {
                return;
            }
            // The order id is posted as text; an empty or non-numeric value means no order was
            // picked.
            if (!int.TryParse(CgId.Text, out cgId))
            {
                Response.Write("<script language=javascript>alert('请选择采购单！');</script>");
                return;
            }
            if (!DateTime.TryParse(HuikuanRq.Text, out huikuanRq))
            {
                Response.Write("<script language=javascript>alert('计划付款日期不正确！');</script>");
                return;
            }
            if (!decimal.TryParse(Jine.Text, out jine))
            {
                Response.Write("<script language=javascript>alert('金额须为数字！');</script>");
                return;
            }
            // Qici and Huikuan are not validated: a selection that is not a number leaves each at
            // 0, and that 0 is stored.
            int.TryParse(Qici.SelectedValue, out qici);
            int.TryParse(Huikuan.SelectedValue, out huikuan);
            // NowTimes is set by getdate() in the insert itself, not from the web server clock.
            List.ExeSql("insert into qp_crm_FuKuanJH (Username,Realname,NowTimes,CgId,HuikuanRq,Qici,Jine,WbBeizhu,Huikuan,Beizhu)"
                    + " values (@Username,@Realname,getdate(),@CgId,@HuikuanRq,@Qici,@Jine,@WbBeizhu,@Huikuan,@Beizhu)",
                "@Username", Session["username"].ToString(),
                "@Realname", Convert.ToString(Session["realname"]),
                "@CgId", cgId,
                "@HuikuanRq", huikuanRq,
                "@Qici", qici,
                "@Jine", jine,
                "@WbBeizhu", WbBeizhu.Text,
                "@Huikuan", huikuan,
                "@Beizhu", Beizhu.Text);
            // The log entry names the purchase order as shown in the readonly name box.
            List.InsertLog("新增付款计划[" + CgName.Text + "]", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='FuKuanJH.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("FuKuanJH.aspx");
        }
    }
}
