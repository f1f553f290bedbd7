/*
 * Edits a 报损 record in status 1 and keeps stock and the ledger in step with the edit. Page_Load
 * fills the warehouse list with the user's warehouses and loads the record into the form.
 * Button1_Click re-reads the stored row and checks its status and the new quantity. It then works
 * out available stock and passes the old and new quantities to AddStock, and only after that
 * rewrites the record and its ledger row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.BaoShun
{
    /// <summary>
    /// 修改报损单（正常状态的）：原报损量退回原库房，新报损量从库房扣除，流水帐随之更新
    /// </summary>
    public partial class BaoShun_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Both helpers are created at the top of Page_Load on every request, before the session
        /// check, because the click handlers use Data.
        /// </summary>
        KcData Data = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            Data = new KcData(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                CpName.Attributes.Add("readonly", "readonly");
                Riqi.Attributes.Add("readonly", "readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
                // The search string is the user name plus a comma, so "bob" does not match a
                // KcUsername list that only holds "bobby,".
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang where (CHARINDEX(@kcuser,KcUsername) > 0)", "id", "Name", "@kcuser", Session["username"].ToString() + ",");
                DataRow dr = Data.Row("select * from qp_crm_BaoShun where id=@id", "@id", KcData.Id(Request.QueryString["id"]));
                if (dr != null)
                {
                    CpId.Text = dr["CpId"].ToString();
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                    Shuliang.Text = dr["Shuliang"].ToString();
                    Shuliangs.Text = dr["Shuliang"].ToString();
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    // The stored warehouse is selected only if it is still among the user's
                    // warehouses; otherwise the list keeps the selection the binding left.
                    if (CkId.Items.FindByValue(dr["CkId"].ToString()) != null)
                        CkId.SelectedValue = dr["CkId"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int id = KcData.Id(Request.QueryString["id"]);
            decimal shuliang;
            DataRow old = Data.Row("select CpId,CkId,Shuliang,Zhuangtai from qp_crm_BaoShun where id=@id", "@id", id);
            // Status is read from the database, not from the form, so a record revoked after this
            // page was opened is refused.
            if (old == null || old["Zhuangtai"].ToString() != "1")
            {
                Response.Write("<script language=javascript>alert('只能修改正常状态的报损单！');</script>");
                return;
            }
            if (!decimal.TryParse(Shuliang.Text, out shuliang) || shuliang <= 0)
            {
                Response.Write("<script language=javascript>alert('报损数量必须是大于0的数字！');</script>");
                return;
            }
            int ck = KcData.Id(CkId.SelectedValue), cp = KcData.Id(CpId.Text);
            decimal oldShuliang = Convert.ToDecimal(old["Shuliang"]);
            decimal? kucun = Data.Stock(ck, cp);
            if (kucun == null)
            {
                Response.Write("<script language=javascript>alert('报损仓库中未找到该产品！');</script>");
                return;
            }
            // The old quantity counts as available only when warehouse and product are unchanged,
            // since only then is it already taken out of kucun. Example: stock 5, old 3, new 7 in
            // the same place gives 8 >= 7 and is allowed; in another warehouse with stock 5 it is
            // refused.
            decimal keyong = kucun.Value + (old["CkId"].ToString() == ck.ToString() && old["CpId"].ToString() == cp.ToString() ? oldShuliang : 0);
            if (keyong < shuliang)
            {
                Response.Write("<script language=javascript>alert('产品：[" + HttpUtility.JavaScriptStringEncode(CpName.Text) + "]在仓库：[" + HttpUtility.JavaScriptStringEncode(CkId.SelectedItem.Text) + "]剩余库存量为：[" + KcData.Num(keyong) + "]小于报损量：[" + KcData.Num(shuliang) + "]不能进行报损！');</script>");
                return;
            }
            // The old quantity goes back to the stored warehouse/product first, then the negated
            // new quantity to the chosen pair; with an unchanged pair the two calls net to old
            // minus new.
            Data.AddStock(old["CkId"], old["CpId"], oldShuliang);
            Data.AddStock(ck, cp, -shuliang);
            DateTime riqi;
            // A date that does not parse falls back to the current time.
            Data.Exec("update qp_crm_BaoShun set CpId=@cpid,Shuliang=@shuliang,Riqi=@riqi,CkId=@ckid,Beizhu=@beizhu where id=@id",
                "@cpid", cp, "@shuliang", shuliang, "@riqi", DateTime.TryParse(Riqi.Text, out riqi) ? riqi : DateTime.Now, "@ckid", ck, "@beizhu", Beizhu.Text, "@id", id);
            List.Updatelsz_sl("13", "0", KcData.Num(shuliang), "/KCGL/BaoShun/BaoShun_lsz.aspx", id.ToString());
            // The ledger row for this record (type 13, this page's URL, Pid = id) follows the new
            // warehouse and product.
            Data.Exec("update qp_crm_KuFangLS set CkId=@ckid,CpId=@cpid where Leixing=13 and Url='/KCGL/BaoShun/BaoShun_lsz.aspx' and Pid=@id", "@ckid", ck, "@cpid", cp, "@id", id);
            List.InsertLog("修改报损单", "报损单");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoShun.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoShun.aspx");
        }
    }
}
