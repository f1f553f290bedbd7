/*
 * Adds one detail line to a 直接入库 order from a popup window. Page_Load turns away expired sessions
 * and makes CpName read-only. Button1_Click checks that the order named by the keyid query value
 * still has Zhuangtai 1 and validates the product and quantity. It then inserts the row into
 * qp_crm_RuKuZhiJieMx, logs it, reloads the opener and closes the popup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace mivetia.KCGL.RuKuZhiJie
{
    /// <summary>
    /// 新增直接入库明细（弹出窗口，keyid 为执行中的直接入库单）
    /// </summary>
    public partial class RuKuZhiJieMx_add : System.Web.UI.Page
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
                CpName.Attributes.Add("readonly", "readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            KcData data = new KcData(List);
            int keyid = KcData.Id(Request.QueryString["keyid"]), cpid = KcData.Id(CpId.Text);
            decimal shuliang;
            // A null row means the order is absent or its Zhuangtai is not 1, so nothing is
            // written.
            if (data.Row("select id from qp_crm_RuKuZhiJie where id=@id and Zhuangtai=1", "@id", keyid) == null)
            {
                Response.Write("<script language=javascript>alert('只有执行中的直接入库单可以填写明细！');</script>");
                return;
            }
            // A cpid of 0 counts as no product chosen; quantities such as "0", "-2" or "abc" are
            // rejected.
            if (cpid == 0 || !decimal.TryParse(ShuLiang.Text, out shuliang) || shuliang <= 0)
            {
                Response.Write("<script language=javascript>alert('请选择产品并填写入库数量（大于0的数字）！');</script>");
                return;
            }
            data.Exec("insert into qp_crm_RuKuZhiJieMx (Keyid,CpId,ShuLiang,Beizhu) values (@keyid,@cpid,@shuliang,@beizhu)",
                "@keyid", keyid, "@cpid", cpid, "@shuliang", shuliang, "@beizhu", Beizhu.Text);
            List.InsertLog("新增直接入库明细[" + CpName.Text + "]", "直接入库");
            // Reassigning the opener's href to itself reloads the window behind the popup before
            // the popup closes.
            Response.Write("<script language=javascript>alert('提交成功！');if (window.opener) window.opener.location.href = window.opener.location.href;window.close()</script>");
        }
    }
}
