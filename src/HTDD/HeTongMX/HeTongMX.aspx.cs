/*
 * Lists order detail lines from qp_crm_DingDanMx for the current user's non-deleted customers,
 * joined to product, contract and customer, with filters, column sorting, paging and multi-row
 * actions. Every rebind goes through DataBindToGridview, taking the sort rule from the hidden
 * SortText field and a filter clause rebuilt by CreateMidSql from the search boxes. Because of
 * this, searching, paging and sorting each keep the other two. Checked rows supply id lists to the
 * delete, show and update actions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.HTDD.HeTongMX
{
    public partial class HeTongMX : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// Returns extra AND conditions to append to the WHERE clause, or an empty string when no
        /// filter is set. Each value goes through GetFormatStr before it is quoted, and the
        /// customer filter applies to the contract's KhId.
        /// </summary>
        public string CreateMidSql()
        {

            string MidSql = string.Empty;
            if (HtDd.Text != "")
            {
                MidSql = MidSql + " and A.HtDd = '" + List.GetFormatStr(HtDd.Text) + "'";
            }
            if (KhId.Text != "")
            {
                MidSql = MidSql + " and [D].KhId = '" + List.GetFormatStr(KhId.Text) + "'";
            }
            if (CpId.Text != "")
            {
                MidSql = MidSql + " and A.CpId = '" + List.GetFormatStr(CpId.Text) + "'";
            }
            if (JfJL.SelectedValue != "")
            {
                MidSql = MidSql + " and [A].JfJL = '" + List.GetFormatStr(JfJL.SelectedValue) + "'";
            }
            // The range applies only when both ends are set. BETWEEN on plain date strings stops
            // at midnight of the end day, so the DATEDIFF terms also take in any time on the start
            // or end day. For example, a row planned at 15:00 on the end day fails BETWEEN but has
            // a DATEDIFF of 0.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                MidSql = MidSql + " and ((ShijianJh between '" + List.GetFormatStr(Starttime.Text) + "'and  '" + List.GetFormatStr(Endtime.Text) + "') or datediff(dd,ShijianJh,'" + List.GetFormatStr(Starttime.Text) + "')=0 or datediff(dd,ShijianJh,'" + List.GetFormatStr(Endtime.Text) + "')=0)";
            }
            return MidSql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            if (this.Page.IsPostBack == false)
            {
                BindAttribute();
                // SortText is empty on the first request, so the first listing has no ORDER BY.
                DataBindToGridview(SortText.Value, CreateMidSql());
                Bindquanxian();
            }
        }

        public void Bindquanxian()
        {
            // Each action button is passed with its own permission code and the session's
            // permission string. Session["perstr"] must be set, or ToString throws.
            List.QuanXianVis(AddData, "cccc2b", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "cccc2d", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "cccc2c", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "cccc2e", Session["perstr"].ToString());
        }
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            KhName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // Returning false from these client handlers cancels the postback.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {

            // Only customers whose Username equals the session user and whose IfDel is 0 are
            // listed. The customer is reached through the contract, not the detail line.
            string StrSql = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName,C.ZhuJiJc as KhName,C.id as KhId,D.Zhuti as HtDdName from [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
            string SelectSql = StrSql + SqlCreate;

            //查询
            string DataSql;

            // GetSortRule returns the rule only if it matches a grid column; otherwise nothing is
            // appended.
            DataSql = "" + SelectSql + " " + GetSortRule(Sqlsort) + "";
            GridView1.DataSource = List.GetGrid_Pages_not(DataSql);
            GridView1.DataBind();

            //统计 
            string CountSql; 
            // Repeats the joins and owner filter of the select, so the total shown matches the
            // filtered rows regardless of paging.
            CountSql = "select count(A.id) from [qp_crm_DingDanMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "'";
     
            string CountSelectSql = CountSql + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(CountSelectSql) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

            //页码

            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number that PagerButtonClick turns back into an
            // index. On the third page (index 2), previous is "2" and next is "4"; on the first
            // page, previous stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// Accepts only a rule of the form " order by X" or " order by X desc", where X is the
        /// SortExpression of a grid column. A posted-back SortText that matches no column gives no
        /// ORDER BY, and the comparison is exact, including the leading space.
        /// </summary>
        private string GetSortRule(string sortRule)//只接受表格列定义的排序
        {
            if (string.IsNullOrEmpty(sortRule))
            {
                return string.Empty;
            }
            foreach (DataControlField field in GridView1.Columns)
            {
                if (string.IsNullOrEmpty(field.SortExpression))
                {
                    continue;
                }
                string rule = " order by " + field.SortExpression;
                if (sortRule == rule || sortRule == rule + " desc")
                {
                    return sortRule;
                }
            }
            return string.Empty;
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Header and data rows get hover handlers; footer and pager rows do not.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {

                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label JfJL = (Label)e.Row.FindControl("JfJL");
                Label jfid = (Label)e.Row.FindControl("jfid");
                Label Label1 = (Label)e.Row.FindControl("Label1");
                // A delivery link is shown only while JfJL is 1, and it passes the row's jfid to
                // the client function openjfxx.
                if (JfJL.Text == "1")
                {
                    Label1.Text = " <a href='javascript:void(0)' class=\"LinkLine\" onclick='openjfxx(" + jfid.Text + ")'><img src=\"/images/r/b.png\" border=0/>交付</a>";
                }
                else
                {
                    Label1.Text = "";
                }
            }
        }

        private string CheckCbxDel()//获取是否有删除选择框被选中
        {
            // The list starts as "0", so the empty check below never matches and each checked id
            // is appended after it. Rows 5 and 7 checked give "0,5,7", and no rows checked give
            // "0". int.Parse throws on a non-numeric LabVisible value.
            string strChkbox = "0";
            for (int k = 0; k < GridView1.Rows.Count; k++)
            {
                GridViewRow Grv = GridView1.Rows[k];
                CheckBox cbs = (CheckBox)Grv.FindControl("CheckSelect");
                Label labvisible = (Label)Grv.FindControl("LabVisible");

                if (cbs.Checked == true)
                {

                    if (strChkbox == "")
                    {

                        strChkbox = int.Parse(labvisible.Text.ToString()).ToString();
                    }
                    else
                    {

                        strChkbox = strChkbox + "," + int.Parse(labvisible.Text.ToString()).ToString();
                    }
                }

            }
            return strChkbox;
        }

        private string CheckCbxNameDel()//获取是否有删除选择框被选中
        {
            // Collects the LabNameVisible text of checked rows, joined by commas, and returns an
            // empty string when none are checked.
            string strChkbox = string.Empty;
            for (int k = 0; k < GridView1.Rows.Count; k++)
            {
                GridViewRow Grv = GridView1.Rows[k];
                CheckBox cbs = (CheckBox)Grv.FindControl("CheckSelect");
                Label labvisible = (Label)Grv.FindControl("LabNameVisible");

                if (cbs.Checked == true)
                {

                    if (strChkbox == "")
                    {

                        strChkbox = labvisible.Text.ToString();
                    }
                    else
                    {

                        strChkbox = strChkbox + "," + labvisible.Text.ToString();
                    }
                }

            }
            return strChkbox;
        }
        private string CheckCbxUpdate()//获取是否有编辑框被选中
        {
            // Returns the LabVisible ids of checked rows joined by commas, or an empty string when
            // none are checked. With one row checked it is a single id, which the show and update
            // pages receive as id.
            string strChkbox = string.Empty;
            for (int k = 0; k < GridView1.Rows.Count; k++)//g查询获取有多少行
            {
                GridViewRow Gr = GridView1.Rows[k];
                CheckBox cb = (CheckBox)Gr.FindControl("CheckSelect");
                Label labvisible = (Label)Gr.FindControl("LabVisible");

                if (cb.Checked == true)
                {
                    if (strChkbox == "")
                    {

                        strChkbox = labvisible.Text.ToString();
                    }
                    else
                    {

                        strChkbox = strChkbox + "," + labvisible.Text.ToString();
                    }
                }

            }
            return strChkbox;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {//排序
            string sortRule = "";
            // One shared direction flips on every sort click, whichever column is clicked: the
            // first click sorts descending and the next sorts ascending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";
            sortRule = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(sortRule, CreateMidSql());//数据绑定
            // Saving the rule in SortText lets paging and searching reuse it, and GetSortRule
            // checks it again on each use.
            SortText.Value = sortRule;
        }

        protected void PagerButtonClick(object sender, EventArgs e)//翻页
        {
            try
            {
                // CommandName is 1-based. A non-numeric value, or a sender that is not a
                // LinkButton, lands in the catch.
                GridView1.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {
                // Empty and zero inputs are rejected before any conversion. A non-numeric entry
                // makes Convert.ToInt32 throw into the catch, which still rebinds the grid.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        int index = int.Parse(GoPage.Text.Trim()) - 1;

                        // A negative entry gets past the checks above: "-1" gives index -2, which
                        // fails this range test, so PageIndex is left unchanged and the current
                        // page is rebound.
                        if (index >= 0 && index < GridView1.PageCount)
                        {
                            GridView1.PageIndex = index;
                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            string id = CheckCbxDel();
            // CheckCbxDel always returns a list starting with 0, so the IN clause is never empty,
            // even when no row is checked.
            string sqldel = "  Delete from qp_crm_DingDanMx  where ID in (" + id + ")";
            List.ExeSql(sqldel);
            List.InsertLog("删除交付计划", "交付计划");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTongMX_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The comma-joined ids of all checked rows go into the query string as id.
            Response.Redirect("HeTongMX_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("HeTongMX_update.aspx?id=" + CheckCbxUpdate() + "");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself makes a fresh first request, which clears the search
            // boxes and the saved sort.
            Response.Redirect("HeTongMX.aspx");
        }
    }
}
