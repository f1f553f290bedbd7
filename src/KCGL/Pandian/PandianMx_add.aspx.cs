/*
 * Adds one count line, from a pop-up, to the document whose id is the keyid query value. The click
 * handler accepts the line only while that document is at Zhuangtai 1, and it requires a product
 * and a count that is not negative. It reads the warehouse's current book stock and stores the
 * difference. It then reloads the opener, so its list shows the new line, and closes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace mivetia.KCGL.Pandian
{
    /// <summary>
    /// 新增盘点明细（弹出窗口，keyid 为盘点单）：账面库存取自库房当前库存，差异 = 实盘数量 - 账面库存
    /// </summary>
    public partial class PandianMx_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // The readonly attribute only stops typing in the browser. The product that gets
                // saved is the one in CpId; CpName is used only for the log text.
                CpName.Attributes.Add("readonly", "readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            KcData data = new KcData(List);
            int keyid = KcData.Id(Request.QueryString["keyid"]), cpid = KcData.Id(CpId.Text);
            decimal shiji;
            // No row back means the document is missing or not at status 1, so no line is written.
            DataRow pd = data.Row("select CkId from qp_crm_Pandian where id=@id and Zhuangtai=1", "@id", keyid);
            if (pd == null)
            {
                Response.Write("<script language=javascript>alert('只有正在盘点的盘点单可以填写明细！');</script>");
                return;
            }
            if (cpid == 0 || !decimal.TryParse(Shiji.Text, out shiji) || shiji < 0)
            {
                Response.Write("<script language=javascript>alert('请选择产品并填写实盘数量（不小于0的数字）！');</script>");
                return;
            }
            // A null stock counts as zero. For example, book stock 12 and a count of 10 store
            // Chayi -2. Pandian_zhixing recomputes both values when the count is executed.
            decimal kucun = data.Stock(pd["CkId"], cpid) ?? 0;
            data.Exec("insert into qp_crm_PandianMx (Keyid,CpId,Kucun,Shiji,Chayi,Beizhu) values (@keyid,@cpid,@kucun,@shiji,@chayi,@beizhu)",
                "@keyid", keyid, "@cpid", cpid, "@kucun", kucun, "@shiji", shiji, "@chayi", shiji - kucun, "@beizhu", Beizhu.Text);
            List.InsertLog("新增盘点明细[" + CpName.Text + "]", "库存盘点");
            Response.Write("<script language=javascript>alert('提交成功！');if (window.opener) window.opener.location.href = window.opener.location.href;window.close()</script>");
        }
    }
}
