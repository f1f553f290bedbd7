/*
 * Lists 报溢 records from the warehouses the user manages, with filters, sorting, paging and per-row
 * revoke or delete. DataBindToGridview builds one FROM/WHERE clause and a flat name/value argument
 * list that CreateMidSql extends. The same clause and arguments feed a sum/count query and the row
 * query. Sort text kept in the hidden SortText field passes through CheckSortText before it is
 * appended. A revoke moves status 1 to 2, passes the negated quantity to AddStock and updates the
 * ledger; only records not in status 1 can be deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.BaoYi
{
    /// <summary>
    /// 库存报溢单列表（当前用户管理的库房）：正常的可修改、撤消（库存减回，流水帐清零），撤消的可删除
    /// </summary>
    public partial class BaoYi : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        KcData Data = null;

        /// <summary>
        /// 查询条件（语句与参数）
        /// </summary>
        private string CreateMidSql(List<object> args)
        {
            // Each filled filter adds an " and ..." condition and pushes the parameter name and
            // then its value, so args stays in name/value pairs. The date range applies only when
            // both dates parse.
            string sql = string.Empty;
            if (CkId.SelectedValue != "")
            {
                sql += " and A.CkId = @ckid";
                args.Add("@ckid"); args.Add(KcData.Id(CkId.SelectedValue));
            }
            if (CpId.Text != "")
            {
                sql += " and A.CpId = @cpid";
                args.Add("@cpid"); args.Add(KcData.Id(CpId.Text));
            }
            DateTime start, end;
            if (DateTime.TryParse(Starttime.Text, out start) && DateTime.TryParse(Endtime.Text, out end))
            {
                sql += " and A.Riqi >= @start and A.Riqi < @end";
                args.Add("@start"); args.Add(start.Date);
                // The end bound is exclusive midnight after the end day: days 2 to 5 become Riqi
                // >= day 2 00:00 and < day 6 00:00, so all of day 5 is included.
                args.Add("@end"); args.Add(end.Date.AddDays(1));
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
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang where (CHARINDEX(@kcuser,KcUsername) > 0)", "id", "Name", "@kcuser", Session["username"].ToString() + ",");
                BindAttribute();
                DataBindToGridview(SortText.Value);
                List.QuanXianVis(AddData, "ffff7", Session["perstr"].ToString());
                List.QuanXianVis(GridView1, "ffff7", Session["perstr"].ToString());
            }
        }

        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 排序语句只接受GridView1列中定义的排序字段
        /// </summary>
        private string CheckSortText(string sortText)
        {
            // sortText is returned only if it equals " order by X" or " order by X desc" for some
            // column's SortExpression, so other text never reaches the SQL. Anything else, empty
            // included, gives newest-first by id.
            foreach (DataControlField column in GridView1.Columns)
            {
                if (string.IsNullOrEmpty(column.SortExpression))
                    continue;
                string basic = " order by " + column.SortExpression;
                if (sortText == basic || sortText == basic + " desc")
                    return sortText;
            }
            return " order by A.id desc";
        }

        public void DataBindToGridview(string Sqlsort)
        {
            List<object> args = new List<object>();
            // @username is the first pair, the filter pairs follow, and one array serves both
            // queries.
            args.Add("@username"); args.Add(Session["username"].ToString());
            string where = " from qp_crm_BaoYi as A inner join qp_crm_ChangPin as B on A.CpId = B.id"
                + " inner join qp_crm_KuFang as C on A.CkId = C.id"
                + " where CHARINDEX(@username + ',', C.KcUsername) > 0" + CreateMidSql(args);
            DataRow sum = Data.Row("select sum(A.Shuliang) as AllShuliang,count(A.id) as n" + where, args.ToArray());
            // The sum is NULL when no row matches and is then shown as 0.00; otherwise the N
            // format adds group separators and two decimals.
            AllMoney.Text = sum["AllShuliang"] == DBNull.Value ? "0.00" : string.Format("{0:N}", sum["AllShuliang"]);
            CountsLabel.Text = sum["n"].ToString();
            GridView1.DataSource = Data.Table("select A.*,B.Mingcheng as CpName,C.Name as CkName" + where + CheckSortText(Sqlsort), args.ToArray());
            GridView1.DataBind();
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a one-based target page. Example: on index 2 of 5, Prev gets "2"
            // and Next gets "4"; on index 0 Prev stays "1", and with one page Next is "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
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
                LinkButton ShanChu = (LinkButton)e.Row.FindControl("ShanChu");
                ShanChu.Attributes.Add("onclick", "javascript:return confirm('确认删除此报溢单吗')");
                LinkButton CheXiao = (LinkButton)e.Row.FindControl("CheXiao");
                CheXiao.Attributes.Add("onclick", "javascript:return confirm('确认撤消此报溢单吗')");
                Label Lzt = (Label)e.Row.FindControl("Lzt");
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label XiuGai = (Label)e.Row.FindControl("Label2");
                // Only status-1 rows get the edit link and the revoke button; all other rows get
                // the delete button.
                bool zhengchang = Lzt.Text == "1";
                XiuGai.Text = zhengchang ? "<a href='BaoYi_update.aspx?id=" + Lid.Text + "'>修改</a>" : "";
                ShanChu.Visible = !zhengchang;
                CheXiao.Visible = zhengchang;
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                // Zhuangtai<>1 in the delete leaves a normal record untouched even if the command
                // arrives for one.
                Data.Exec("delete from qp_crm_BaoYi where id=@id and Zhuangtai<>1", "@id", Convert.ToInt32(e.CommandArgument));
                DataBindToGridview(SortText.Value);
            }
            if (e.CommandName == "CheXiao")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                DataRow dr = Data.Row("select Shuliang,CpId,CkId from qp_crm_BaoYi where id=@id and Zhuangtai=1", "@id", id);
                // The update matches only while status is still 1, so a repeated revoke changes no
                // row and the stock is not reversed twice.
                if (dr != null && Data.Exec("update qp_crm_BaoYi set Zhuangtai=2 where id=@id and Zhuangtai=1", "@id", id) > 0)
                {
                    Data.AddStock(dr["CkId"], dr["CpId"], -Convert.ToDecimal(dr["Shuliang"]));
                    List.Updatelsz("14", "/KCGL/BaoYi/BaoYi_lsz.aspx", id.ToString());
                    List.InsertLog("撤消报溢单", "报溢单");
                }
                DataBindToGridview(SortText.Value);
            }
        }

        private string CheckCbxUpdate()
        {
            string ids = string.Empty;
            foreach (GridViewRow row in GridView1.Rows)
            {
                if (((CheckBox)row.FindControl("CheckSelect")).Checked)
                    ids = ids == "" ? ((Label)row.FindControl("LabVisible")).Text : ids + "," + ((Label)row.FindControl("LabVisible")).Text;
            }
            return ids;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction toggles on every sort click whatever the column: first desc, then
            // ascending, and so on.
            ViewState["SortDirection"] = ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString() == "" ? " desc" : "";
            SortText.Value = CheckSortText(" order by " + e.SortExpression + ViewState["SortDirection"]);
            DataBindToGridview(SortText.Value);
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is one-based; a value that is not a number, or an error during
                // binding, ends in the alert.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value);
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            int page;
            // An invalid page keeps the current index, and the grid is still rebound.
            if (!int.TryParse(GoPage.Text.Trim(), out page) || page < 1 || page > GridView1.PageCount)
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            else
                GridView1.PageIndex = page - 1;
            DataBindToGridview(SortText.Value);
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // A new search restarts at the first page so the index cannot lie past the filtered
            // result.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoYi_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoYi_shhow.aspx?id=" + CheckCbxUpdate());
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoYi.aspx");
        }
    }
}
