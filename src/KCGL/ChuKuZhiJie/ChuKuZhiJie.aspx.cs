/*
 * Lists direct outbound documents from warehouses whose KcUsername text contains the current user
 * name followed by a comma. The list can be filtered by title, warehouse and status, and it is
 * paged. DataBindToGridview builds one FROM/WHERE text and one flat name/value parameter list,
 * with the filter parts coming from CreateMidSql. It uses both for the page query and for the
 * count query. RowDataBound offers actions by status (1 open, 2 executed, 3 cancelled). RowCommand
 * re-reads the document under the same warehouse filter before it executes, cancels or deletes it.
 * Executing lowers stock through KcData.AddStock and writes ledger entries of type 5 with LsUrl;
 * cancelling adds the quantities back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.ChuKuZhiJie
{
    /// <summary>
    /// 直接出库单列表（当前用户管理的库房）：执行中的可填写明细、修改、执行（库存减去明细数量，流水帐类型 5）、删除，
    /// 已执行的可撤消（库存退回，流水帐清零），已撤消的可删除
    /// </summary>
    public partial class ChuKuZhiJie : System.Web.UI.Page
    {
        /// <summary>
        /// Passed with the document id both to Insertlsz when executing and to Updatelsz when
        /// cancelling, so the two calls must keep the same value.
        /// </summary>
        const string LsUrl = "/KCGL/ChuKuZhiJie/ChuKuZhiJie_lsz.aspx";
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        KcData Data = null;

        private string CreateMidSql(List<object> args)
        {
            string sql = string.Empty;
            if (Biaoti.Text != "")
            {
                sql += " and A.Biaoti like @biaoti";
                args.Add("@biaoti"); args.Add("%" + Biaoti.Text + "%");
            }
            if (CkId.SelectedValue != "")
            {
                sql += " and A.CkId = @ckid";
                // A non-numeric selection becomes 0 through KcData.Id instead of throwing.
                args.Add("@ckid"); args.Add(KcData.Id(CkId.SelectedValue));
            }
            if (Zhuangtai.SelectedValue != "")
            {
                sql += " and A.Zhuangtai = @zhuangtai";
                args.Add("@zhuangtai"); args.Add(KcData.Id(Zhuangtai.SelectedValue));
            }
            return sql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            Data = new KcData(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Appending a comma to the user name means that user "ab" is not matched by a list
                // entry "abc,".
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang where (CHARINDEX(@kcuser,KcUsername) > 0)", "id", "Name", "@kcuser", Session["username"].ToString() + ",");
                SearchData.Attributes["onclick"] = "javascript:return showwait();";
                AddData.Attributes["onclick"] = "javascript:return showwait();";
                btnFirst.Attributes["onclick"] = "javascript:return showwait();";
                btnPrev.Attributes["onclick"] = "javascript:return showwait();";
                btnNext.Attributes["onclick"] = "javascript:return showwait();";
                btnLast.Attributes["onclick"] = "javascript:return showwait();";
                Button1.Attributes["onclick"] = "javascript:return chkyema();";
                DataBindToGridview();
                List.QuanXianVis(AddData, "ffffb", Session["perstr"].ToString());
                List.QuanXianVis(GridView1, "ffffb", Session["perstr"].ToString());
            }
        }

        public void DataBindToGridview()
        {
            List<object> args = new List<object>();
            // The username pair is added first; CreateMidSql appends its pairs after it, in the
            // same order as the conditions it adds to the SQL text.
            args.Add("@username"); args.Add(Session["username"].ToString());
            string where = " from qp_crm_ChuKuZhiJie as A inner join qp_crm_KuFang as C on A.CkId = C.id left join qp_crm_DataFile as D on A.Leixing = D.id"
                + " where CHARINDEX(@username + ',', C.KcUsername) > 0" + CreateMidSql(args);
            // The where text and args are shared by this query and the count below, so the total
            // always uses the same filters as the grid.
            GridView1.DataSource = Data.Table("select A.*,C.Name as CkName,D.Name as LeixingName" + where + " order by A.id desc", args.ToArray());
            GridView1.DataBind();
            // A count query always returns one row, so indexing the result of Row here does not
            // meet a null.
            CountsLabel.Text = Data.Row("select count(A.id) as n" + where, args.ToArray())["n"].ToString();
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds the 1-based page to open. On page index 2 of 5, Prev gets "2"
            // (index 1). On the first page it stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // Next is the current index plus 2. On index 2 of 5 it gets "4". On the last page of
            // several it gets PageCount + 1.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The hidden template labels Lzt and Lid carry the row's status and id.
                string zt = ((Label)e.Row.FindControl("Lzt")).Text;
                string id = ((Label)e.Row.FindControl("Lid")).Text;
                LinkButton ZhiXing = (LinkButton)e.Row.FindControl("ZhiXing");
                LinkButton CheXiao = (LinkButton)e.Row.FindControl("CheXiao");
                LinkButton ShanChu = (LinkButton)e.Row.FindControl("ShanChu");
                ZhiXing.Attributes.Add("onclick", "javascript:return confirm('确认执行此直接出库单吗？')");
                CheXiao.Attributes.Add("onclick", "javascript:return confirm('确认撤消此直接出库单吗？')");
                ShanChu.Attributes.Add("onclick", "javascript:return confirm('确认删除此直接出库单吗？')");
                ((Label)e.Row.FindControl("Label1")).Text = zt == "1" ? "<a href='ChuKuZhiJieMx.aspx?id=" + id + "'>明细</a> <a href='ChuKuZhiJie_update.aspx?id=" + id + "'>修改</a>" : "";
                ZhiXing.Visible = zt == "1";
                CheXiao.Visible = zt == "2";
                // Delete is hidden only for executed documents (status 2). This matches the
                // Zhuangtai<>2 condition in the delete statement.
                ShanChu.Visible = zt != "2";
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Any other command name returns without touching data or rebinding.
            if (e.CommandName != "ZhiXing" && e.CommandName != "CheXiao" && e.CommandName != "ShanChu")
                return;
            int id = Convert.ToInt32(e.CommandArgument);
            // The warehouse filter is repeated here. An id posted for a warehouse the user does
            // not manage gives null, and the method only rebinds.
            DataRow doc = Data.Row("select A.CkId,A.Biaoti,A.Zhuangtai from qp_crm_ChuKuZhiJie as A inner join qp_crm_KuFang as C on A.CkId = C.id where CHARINDEX(@username + ',', C.KcUsername) > 0 and A.id=@id",
                "@username", Session["username"].ToString(), "@id", id);
            if (doc != null)
            {
                DataTable mx = Data.Table("select A.CpId,A.ShuLiang,B.Mingcheng from qp_crm_ChuKuZhiJieMx as A inner join qp_crm_ChangPin as B on A.CpId = B.id where A.Keyid=@id", "@id", id);
                if (e.CommandName == "ZhiXing")
                    ZhiXing(id, doc, mx);
                else if (e.CommandName == "CheXiao")
                {
                    // The update matches only status 2. A second cancel of the same document
                    // changes 0 rows, so the stock is not returned twice.
                    if (Data.Exec("update qp_crm_ChuKuZhiJie set Zhuangtai=3 where id=@id and Zhuangtai=2", "@id", id) > 0)
                    {
                        foreach (DataRow row in mx.Rows)
                            Data.AddStock(doc["CkId"], row["CpId"], Convert.ToDecimal(row["ShuLiang"]));
                        // The ledger entries written on execute are updated for this document id,
                        // again with type 5 and LsUrl.
                        List.Updatelsz("5", LsUrl, id.ToString());
                        List.InsertLog("撤消直接出库[" + doc["Biaoti"] + "]", "直接出库");
                    }
                }
                else if (Data.Exec("delete from qp_crm_ChuKuZhiJie where id=@id and Zhuangtai<>2", "@id", id) > 0)
                {
                    // Details are removed only after the header delete actually removed a row.
                    Data.Exec("delete from qp_crm_ChuKuZhiJieMx where Keyid=@id", "@id", id);
                    List.InsertLog("删除直接出库[" + doc["Biaoti"] + "]", "直接出库");
                }
            }
            // Every handled command ends with a rebind, so the row's buttons reflect its new
            // status.
            DataBindToGridview();
        }

        /// <summary>
        /// Every line is checked against current stock before anything changes, so one short line
        /// stops the whole document before any stock moves. A missing stock record counts as 0. For
        /// example, stock 5 and a line of 8 gives the alert and a return.
        /// </summary>
        private void ZhiXing(int id, DataRow doc, DataTable mx)
        {
            if (mx.Rows.Count == 0)
            {
                Response.Write("<script language=javascript>alert('此直接出库单没有明细，不能执行！');</script>");
                return;
            }
            foreach (DataRow row in mx.Rows)
            {
                decimal kucun = Data.Stock(doc["CkId"], row["CpId"]) ?? 0;
                if (kucun < Convert.ToDecimal(row["ShuLiang"]))
                {
                    Response.Write("<script language=javascript>alert('产品：[" + HttpUtility.JavaScriptStringEncode(row["Mingcheng"].ToString()) + "]剩余库存量为：[" + KcData.Num(kucun) + "]小于出库量：[" + row["ShuLiang"] + "]不能出库！');</script>");
                    return;
                }
            }
            // The status change from 1 to 2 requires the document to still be 1. If 0 rows change,
            // for example after a repeated click, the method returns before any stock is deducted.
            if (Data.Exec("update qp_crm_ChuKuZhiJie set Zhuangtai=2 where id=@id and Zhuangtai=1", "@id", id) == 0)
                return;
            foreach (DataRow row in mx.Rows)
            {
                decimal shuliang = Convert.ToDecimal(row["ShuLiang"]);
                // A negative amount subtracts the line quantity from this warehouse's stock
                // record.
                Data.AddStock(doc["CkId"], row["CpId"], -shuliang);
                // The quantity is written as invariant text through KcData.Num, together with type
                // "5", the warehouse, the product, LsUrl and the document id.
                List.Insertlsz("5", doc["CkId"].ToString(), row["CpId"].ToString(), "0", KcData.Num(shuliang), LsUrl, id.ToString());
            }
            List.InsertLog("执行直接出库[" + doc["Biaoti"] + "]", "直接出库");
            Response.Write("<script language=javascript>alert('执行成功！');</script>");
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is a 1-based page, so 1 is subtracted. A non-numeric value makes
                // Convert throw, and the catch shows the "no such page" alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview();
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            int page;
            // An invalid or out-of-range page shows the alert, but the current page is still
            // rebound.
            if (!int.TryParse(GoPage.Text.Trim(), out page) || page < 1 || page > GridView1.PageCount)
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            else
                GridView1.PageIndex = page - 1;
            DataBindToGridview();
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Searching resets to the first page, so a smaller result is not asked for at an old
            // page index.
            GridView1.PageIndex = 0;
            DataBindToGridview();
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChuKuZhiJie_add.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, so the filters and paging go back
            // to their first-load state.
            Response.Redirect("ChuKuZhiJie.aspx");
        }
    }
}
