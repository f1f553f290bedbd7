/*
 * Lets a user who manages the target warehouse confirm a purchase receipt. First load shows the
 * receipt, the name of its purchase and its lines, and offers Button1 only while Zhuangtai is 1.
 * Confirming checks access again, changes the status from 1 to 2, and adds each line's ShuLiang to
 * the warehouse stock. For each line it also writes a type 2 ledger entry with that amount in and
 * 0 out, pointing at RuKu_lsz. The Zhuangtai query value is carried back to the RuKu list on both
 * ways out of the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.RuKu
{
    /// <summary>
    /// 执行（确认）采购入库单：明细的数量加到库房库存上，写流水帐（类型 2 采购入库），入库单状态改为已入库
    /// </summary>
    public partial class RuKu_zhixing : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        KcData Data = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Data = new KcData(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so the else branch is what runs for a
                // logged-in user.
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    Button1.Attributes["onclick"] = "javascript:return confirm('确认此入库单的产品已入库吗？') && showwait();";
                    Button4.Attributes["onclick"] = "javascript:return showwait();";
                    // Only receipts in a warehouse whose KcUsername list contains the user name
                    // followed by a comma are found. Any other receipt leaves the labels blank and
                    // hides the button.
                    DataRow dr = Data.Row("select A.* from qp_crm_RuKu as A inner join qp_crm_KuFang as B on A.CkId = B.id where CHARINDEX(@username + ',', B.KcUsername) > 0 and A.id=@id",
                        "@username", Session["username"].ToString(), "@id", KcData.Id(Request.QueryString["id"]));
                    if (dr != null)
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Status text by replacement: 1 is awaiting warehouse confirmation, 2 is
                        // received and 3 is cancelled.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已入库").Replace("3", "已撤消");
                        Button1.Visible = dr["Zhuangtai"].ToString() == "1";
                    }
                    else
                    {
                        Button1.Visible = false;
                    }
                }
                // Bound on every request, after the header block, so the grid is filled on
                // postbacks as well.
                DataBindToGridview();
            }
        }

        public void DataBindToGridview()
        {
            GridView1.DataSource = Data.Table("select A.*,B.Mingcheng from qp_crm_RuKuMx as A inner join qp_crm_ChangPin as B on A.CpId = B.id where A.Keyid=@id order by A.id asc",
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
            DataRow dr = Data.Row("select A.CkId from qp_crm_RuKu as A inner join qp_crm_KuFang as B on A.CkId = B.id where CHARINDEX(@username + ',', B.KcUsername) > 0 and A.id=@id",
                "@username", Session["username"].ToString(), "@id", id);
            // 只有等待库管确认的入库单才执行，重复提交不会再加一次库存
            if (dr == null || Data.Exec("update qp_crm_RuKu set Zhuangtai=2 where id=@id and Zhuangtai=1", "@id", id) == 0)
            {
                Response.Write("<script language=javascript>alert('此入库单不是等待库管确认的状态，不能执行！');</script>");
                return;
            }
            // The lines are read only after the status has changed, and each is applied once. For
            // example, ShuLiang 20 raises stock by 20 and logs 20 in and 0 out.
            foreach (DataRow mx in Data.Table("select CpId,ShuLiang from qp_crm_RuKuMx where Keyid=@id", "@id", id).Rows)
            {
                decimal shuliang = Convert.ToDecimal(mx["ShuLiang"]);
                Data.AddStock(dr["CkId"], mx["CpId"], shuliang);
                List.Insertlsz("2", dr["CkId"].ToString(), mx["CpId"].ToString(), KcData.Num(shuliang), "0", "/KCGL/RuKu/RuKu_lsz.aspx", id.ToString());
            }
            List.InsertLog("执行入库单[" + Biaoti.Text + "]", "入库单");
            // The list filter is URL-encoded for the query string, then JS-string-encoded because
            // it sits inside a quoted script literal.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='RuKu.aspx?Zhuangtai=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Zhuangtai"] ?? "")) + "'</script>");
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            // Returns to the list with the Zhuangtai value this page received.
            Response.Redirect("RuKu.aspx?Zhuangtai=" + HttpUtility.UrlEncode(Request.QueryString["Zhuangtai"] ?? ""));
        }
    }
}
