/*
 * Shows one 报损 record read-only for a ledger link, and the id query value picks the record. After
 * the session check, the first load reads the row through KcData.Row. It turns CpId and CkId into
 * display text through TypeCodecrm and TypeCode and fills the labels and the Shuliangs text box.
 * When no row has that id, it alerts and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.BaoShun
{
    /// <summary>
    /// 流水帐中的报损单（流水帐的 Url，id 为报损单）
    /// </summary>
    public partial class BaoShun_lsz : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                // Without a login the parent window goes to the main page, and Response.End plus
                // the return stop the page before any data is read.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                DataRow dr = new KcData(List).Row("select * from qp_crm_BaoShun where id=@id", "@id", KcData.Id(Request.QueryString["id"]));
                if (dr != null)
                {
                    CpId.Text = dr["CpId"].ToString();
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                    Shuliang.Text = dr["Shuliang"].ToString();
                    Shuliangs.Text = dr["Shuliang"].ToString();
                    // Riqi is parsed from its string form, so a stored value that does not parse
                    // throws here; only the short date is shown.
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                    Beizhu.Text = dr["Beizhu"].ToString();
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "正常").Replace("2", "撤消");
                }
                else
                {
                    Response.Write("<script language=javascript>alert('未找到对应单据或者单据已经被删除！');window.close()</script>");
                }
            }
        }
    }
}
