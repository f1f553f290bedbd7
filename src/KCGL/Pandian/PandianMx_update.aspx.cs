/*
 * Edits one count line, named by the id query value, in a pop-up. First load fills the form from
 * the stored line. The click handler joins the line to its document, so only lines of a document
 * still at Zhuangtai 1 can change. It checks the product and the count the same way the add page
 * does, re-reads the book stock for the chosen product and saves the new difference. On success it
 * reloads the opener and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace mivetia.KCGL.Pandian
{
    /// <summary>
    /// 修改盘点明细（弹出窗口）：重新取账面库存，计算差异
    /// </summary>
    public partial class PandianMx_update : System.Web.UI.Page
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
                // If no line matches, the form stays blank.
                DataRow dr = new KcData(List).Row("select * from qp_crm_PandianMx where id=@id", "@id", KcData.Id(Request.QueryString["id"]));
                if (dr != null)
                {
                    CpId.Text = dr["CpId"].ToString();
                    // The product text shown is whatever List.TypeCodecrm returns for the stored
                    // product id. Only CpId is saved back.
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                    Shiji.Text = dr["Shiji"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            KcData data = new KcData(List);
            int id = KcData.Id(Request.QueryString["id"]), cpid = KcData.Id(CpId.Text);
            decimal shiji;
            // The warehouse comes from the parent document, because lines are inserted without a
            // warehouse id.
            DataRow pd = data.Row("select B.CkId from qp_crm_PandianMx as A inner join qp_crm_Pandian as B on A.Keyid = B.id where A.id=@id and B.Zhuangtai=1", "@id", id);
            if (pd == null)
            {
                Response.Write("<script language=javascript>alert('只有正在盘点的盘点单可以修改明细！');</script>");
                return;
            }
            if (cpid == 0 || !decimal.TryParse(Shiji.Text, out shiji) || shiji < 0)
            {
                Response.Write("<script language=javascript>alert('请选择产品并填写实盘数量（不小于0的数字）！');</script>");
                return;
            }
            // Stock is read again at save time, so a change of product, or of stock since the line
            // was added, is taken into account. For example, book 5 and a count of 8 store Chayi
            // 3.
            decimal kucun = data.Stock(pd["CkId"], cpid) ?? 0;
            data.Exec("update qp_crm_PandianMx set CpId=@cpid,Kucun=@kucun,Shiji=@shiji,Chayi=@chayi,Beizhu=@beizhu where id=@id",
                "@cpid", cpid, "@kucun", kucun, "@shiji", shiji, "@chayi", shiji - kucun, "@beizhu", Beizhu.Text, "@id", id);
            List.InsertLog("修改盘点明细[" + CpName.Text + "]", "库存盘点");
            Response.Write("<script language=javascript>alert('提交成功！');if (window.opener) window.opener.location.href = window.opener.location.href;window.close()</script>");
        }
    }
}
