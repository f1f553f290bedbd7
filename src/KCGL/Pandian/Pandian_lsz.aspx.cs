/*
 * Read-only view of one stock-count document and its lines; Pandian_zhixing stores this page as
 * the Url of the type 6 ledger entries it writes. The header labels are filled once, from the
 * document named by the id query value. The lines are bound on every request. No control on the
 * page changes any data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.Pandian
{
    /// <summary>
    /// 流水帐中的库存盘点单（流水帐类型 6 的 Url，id 为盘点单）
    /// </summary>
    public partial class Pandian_lsz : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            KcData data = new KcData(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                DataRow dr = data.Row("select * from qp_crm_Pandian where id=@id", "@id", KcData.Id(Request.QueryString["id"]));
                if (dr != null)
                {
                    Biaoti.Text = dr["Biaoti"].ToString();
                    // Riqi is parsed from its string form and shown as a short date in the
                    // server's culture.
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                    Beizhu.Text = dr["Beizhu"].ToString();
                    // Maps the status codes to text by string replacement: 1 is in progress, 2 is
                    // finished and 3 is cancelled. Other single-digit codes are shown unchanged.
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "正在盘点").Replace("2", "盘点结束").Replace("3", "撤消盘点");
                }
                else
                {
                    // With no matching document the window is closed, but the grid below is still
                    // bound and comes out empty.
                    Response.Write("<script language=javascript>alert('未找到对应单据或者单据已经被删除！');window.close()</script>");
                }
            }
            GridView1.DataSource = data.Table("select A.*,B.Mingcheng from qp_crm_PandianMx as A inner join qp_crm_ChangPin as B on A.CpId = B.id where A.Keyid=@id order by A.id asc",
                "@id", KcData.Id(Request.QueryString["id"]));
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
    }
}
