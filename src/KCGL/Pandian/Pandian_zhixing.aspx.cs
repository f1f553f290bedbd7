/*
 * Executes a stock count for a user who manages the document's warehouse. First load shows the
 * document and offers the execute button only at Zhuangtai 1. The click handler checks access
 * again, moves the status from 1 to 2 with a conditional update, and only then walks the lines.
 * For each line it reads the current book stock, saves stock and difference on the line, and adds
 * the difference to the warehouse stock so that it equals the counted amount. It also writes a
 * type 6 ledger entry that points back to Pandian_lsz.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.Pandian
{
    /// <summary>
    /// 执行库存盘点：各明细产品的库存改为实盘数量（差异按执行时的账面库存重算并保存，撤消时据此退回），
    /// 写流水帐（类型 6 库存盘点），盘点单状态改为盘点结束
    /// </summary>
    public partial class Pandian_zhixing : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        KcData Data = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Data = new KcData(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                Button1.Attributes["onclick"] = "javascript:return confirm('确认执行此盘点吗？执行后库存将改为实盘数量！') && showwait();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
                // CHARINDEX matches when the user name followed by a comma appears in the
                // warehouse's KcUsername list; for example, user u2 matches "u1,u2,". If it
                // doesn't match, no row comes back and the button is hidden.
                DataRow dr = Data.Row("select A.* from qp_crm_Pandian as A inner join qp_crm_KuFang as C on A.CkId = C.id where CHARINDEX(@username + ',', C.KcUsername) > 0 and A.id=@id",
                    "@username", Session["username"].ToString(), "@id", KcData.Id(Request.QueryString["id"]));
                if (dr != null)
                {
                    Biaoti.Text = dr["Biaoti"].ToString();
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                    Beizhu.Text = dr["Beizhu"].ToString();
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "正在盘点").Replace("2", "盘点结束").Replace("3", "撤消盘点");
                    Button1.Visible = dr["Zhuangtai"].ToString() == "1";
                }
                else
                {
                    Button1.Visible = false;
                }
            }
            DataBindToGridview();
        }

        public void DataBindToGridview()
        {
            GridView1.DataSource = Data.Table("select A.*,B.Mingcheng from qp_crm_PandianMx as A inner join qp_crm_ChangPin as B on A.CpId = B.id where A.Keyid=@id order by A.id asc",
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

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id = KcData.Id(Request.QueryString["id"]);
            DataRow pd = Data.Row("select A.CkId from qp_crm_Pandian as A inner join qp_crm_KuFang as C on A.CkId = C.id where CHARINDEX(@username + ',', C.KcUsername) > 0 and A.id=@id",
                "@username", Session["username"].ToString(), "@id", id);
            // The status update is the guard. A second click or a parallel request affects zero
            // rows, so stock is never changed twice for one document.
            if (pd == null || Data.Exec("update qp_crm_Pandian set Zhuangtai=2 where id=@id and Zhuangtai=1", "@id", id) == 0)
            {
                Response.Write("<script language=javascript>alert('此盘点单不是正在盘点的状态，不能执行！');</script>");
                return;
            }
            foreach (DataRow mx in Data.Table("select id,CpId,Shiji from qp_crm_PandianMx where Keyid=@id", "@id", id).Rows)
            {
                decimal shiji = Convert.ToDecimal(mx["Shiji"]);
                // Book stock is taken now rather than from the line, because it may have moved
                // since the line was entered. Example: book 10 and a count of 7 give chayi -3,
                // stock drops by 3 to 7, and the ledger records 0 in and 3 out.
                decimal kucun = Data.Stock(pd["CkId"], mx["CpId"]) ?? 0;
                decimal chayi = shiji - kucun;
                Data.Exec("update qp_crm_PandianMx set Kucun=@kucun,Chayi=@chayi where id=@id", "@kucun", kucun, "@chayi", chayi, "@id", mx["id"]);
                Data.AddStock(pd["CkId"], mx["CpId"], chayi);
                List.Insertlsz("6", pd["CkId"].ToString(), mx["CpId"].ToString(), KcData.Num(chayi > 0 ? chayi : 0), KcData.Num(chayi < 0 ? -chayi : 0), "/KCGL/Pandian/Pandian_lsz.aspx", id.ToString());
            }
            // Biaoti still holds the title set on first load, because the label's view state
            // carries it across the postback.
            List.InsertLog("执行库存盘点[" + Biaoti.Text + "]", "库存盘点");
            Response.Write("<script language=javascript>alert('执行盘点成功！');window.location.href='Pandian.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Pandian.aspx");
        }
    }
}
