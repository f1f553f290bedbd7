/*
 * Adds one delivery-plan row to qp_crm_CaiGouMx from the posted form and writes a log entry.
 * Page_Load turns away requests without a session and, on first load, locks the fields filled by
 * the selection window and wires client checks to the buttons. Button1_Click re-checks every id,
 * date and amount on the server before the insert, so a failed check writes an alert and returns
 * with nothing saved.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.CGGL.CaiGouMx
{
    /// <summary>
    /// 新增交付计划（采购单、产品在选择窗口中选取）
    /// </summary>
    public partial class CaiGouMx_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no login name the script sends the parent window to the main page, and
            // Response.End stops the request before any other code runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    CgName.Attributes.Add("readonly", "readonly");
                    CpName.Attributes.Add("readonly", "readonly");
                    ShijianJh.Attributes.Add("readonly", "readonly");
                    // The button posts back only when chknull returns true, because returning
                    // false from onclick cancels the click.
                    Button1.Attributes["onclick"] = "javascript:return chknull();";
                    Button2.Attributes["onclick"] = "javascript:return showwait();";
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int cgId, cpId, jfJL;
            DateTime shijianJh;
            decimal danjia, shuliang, zhekou, zongjia;
            if (Session["username"] == null)
            {
                return;
            }
            // The ids arrive as plain form text, so anything that is not a whole number is treated
            // as nothing chosen.
            if (!int.TryParse(CgId.Text, out cgId) || !int.TryParse(CpId.Text, out cpId))
            {
                Response.Write("<script language=javascript>alert('请选择采购单和产品！');</script>");
                return;
            }
            if (!DateTime.TryParse(ShijianJh.Text, out shijianJh))
            {
                Response.Write("<script language=javascript>alert('计划交付时间不正确！');</script>");
                return;
            }
            if (!decimal.TryParse(Danjia.Text, out danjia) || !decimal.TryParse(Shuliang.Text, out shuliang) || !decimal.TryParse(Zongjia.Text, out zongjia))
            {
                Response.Write("<script language=javascript>alert('单价、数量和总价须为数字！');</script>");
                return;
            }
            // A blank or non-numeric discount is not rejected: TryParse leaves zhekou at 0 and the
            // row is stored with 0. JfJL likewise becomes 0 when no option is selected.
            decimal.TryParse(Zhekou.Text, out zhekou);
            int.TryParse(JfJL.SelectedValue, out jfJL);
            // The total is stored as entered and is not computed here from price, quantity and
            // discount; NowTimes comes from getdate() on the database side and Chuku is always
            // written as 1.
            List.ExeSql("insert into qp_crm_CaiGouMx (Username,Realname,NowTimes,CgId,CpId,ShijianJh,Danjia,Shuliang,Zhekou,Zongjia,Chuku,Beizhu,JfJL)"
                    + " values (@Username,@Realname,getdate(),@CgId,@CpId,@ShijianJh,@Danjia,@Shuliang,@Zhekou,@Zongjia,1,@Beizhu,@JfJL)",
                "@Username", Session["username"].ToString(),
                "@Realname", Convert.ToString(Session["realname"]),
                "@CgId", cgId,
                "@CpId", cpId,
                "@ShijianJh", shijianJh,
                "@Danjia", danjia,
                "@Shuliang", shuliang,
                "@Zhekou", zhekou,
                "@Zongjia", zongjia,
                "@Beizhu", Beizhu.Text,
                "@JfJL", jfJL);
            List.InsertLog("新增交付计划[" + CpName.Text + "]", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CaiGouMx.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CaiGouMx.aspx");
        }
    }
}
