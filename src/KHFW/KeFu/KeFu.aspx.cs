/*
 * Lists 客户服务 records with filtering, sorting, paging and delete, and sends the user to separate
 * add, show and update pages. Every refresh goes through DataBindToGridview. It takes its WHERE
 * fragment and parameter list from CreateMidSql and its ORDER BY from a sort string that SafeSort
 * checks. The current sort is kept in the SortText hidden field, so search, paging and delete
 * postbacks rebind in the same order. Pager link buttons carry their 1-based target page in
 * CommandName, which DataBindToGridview sets after each bind and PagerButtonClick reads.
 */
namespace mivetia.KHFW.KeFu
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using ixvetro.Public;

    /// <summary>
    /// 客户服务记录列表（客户投诉列表的样式）：查询、新增、查看、修改、删除
    /// </summary>
    public partial class KeFu : System.Web.UI.Page
    {
        Db List = new Db();
        /// <summary>
        /// Built from List in Page_Load on every request; the code here uses it only to fill
        /// Fenlei.
        /// </summary>
        BindDrowDownList list = null;

        /// <summary>
        /// 查询条件（值作为参数传入）
        /// </summary>
        private string CreateMidSql(List<object> parameters)
        {
            // Each filter appends an " and" clause plus its name and value as a pair to
            // parameters. The caller must pass the same list to both the data and count queries.
            // The fragment starts with " and" because the base query already ends in "where
            // C.IfDel=0".
            string SqlCreate = string.Empty;
            if (Zhuti.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Zhuti like @zhuti";
                // Wrapping the text in % gives a substring match: "abc" matches any Zhuti
                // containing abc.
                parameters.AddRange(new object[] { "@zhuti", "%" + Zhuti.Text + "%" });
            }
            int khId;
            // Empty or non-numeric KhId text adds no customer filter.
            if (int.TryParse(KhId.Text, out khId))
            {
                SqlCreate = SqlCreate + " and A.KhId = @khid";
                parameters.AddRange(new object[] { "@khid", khId });
            }
            int fenlei;
            // A non-numeric selected value, such as an empty first item, leaves the field
            // unfiltered; the same holds for Zhuangtai below.
            if (int.TryParse(Fenlei.SelectedValue, out fenlei))
            {
                SqlCreate = SqlCreate + " and A.Fenlei = @fenlei";
                parameters.AddRange(new object[] { "@fenlei", fenlei });
            }
            int zhuangtai;
            if (int.TryParse(Zhuangtai.SelectedValue, out zhuangtai))
            {
                SqlCreate = SqlCreate + " and A.Zhuangtai = @zhuangtai";
                parameters.AddRange(new object[] { "@zhuangtai", zhuangtai });
            }
            return SqlCreate;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // First load only: fill Fenlei from qp_crm_DataFile type 23, set client attributes,
            // bind with SortText's initial value and apply permissions. Postbacks rely on view
            // state for these.
            if (!this.Page.IsPostBack)
            {
                list.Bind_DropDownList_kong(Fenlei, "select * from qp_crm_DataFile where type=23 and ifdel=0", "id", "Name");
                BindAttribute();
                DataBindToGridview(SortText.Value);
                Bindquanxian();
            }
        }

        /// <summary>
        /// 绑定权限
        /// </summary>
        public void Bindquanxian()
        {
            // Each action button is passed to QuanXianVis with its own code and the session's
            // perstr string.
            List.QuanXianVis(AddData, "dddd4b", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "dddd4c", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "dddd4d", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "dddd4e", Session["perstr"].ToString());
        }

        /// <summary>
        /// 客户端属性
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            // Pressing Enter in Zhuti clicks SearchData and returns false, so the form is not
            // submitted through some other default button.
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            // Each handler returns the script's result; a false return cancels the postback.
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 校验排序语句：只接受 " order by 列[ desc]"
        /// </summary>
        private string SafeSort(string Sqlsort)
        {
            // Accepts only a leading space, "order by", one column name made of word characters
            // and dots, and an optional " desc". For example, " order by A.KaishiSj desc" passes.
            // Null, "" or anything with commas or extra words yields "", and the query is left
            // unsorted.
            if (Sqlsort == null || !Regex.IsMatch(Sqlsort, @"^ order by [\w\.]+( desc)?$"))
            {
                return "";
            }
            return Sqlsort;
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // The inner joins drop any record whose Fenlei, Fangshi or KhId has no matching row.
            // The base WHERE keeps only customers with IfDel=0.
            string From = " from [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0";
            List<object> parameters = new List<object>();
            // parameters is filled once here and given to both queries, so the count matches the
            // filtered grid.
            string SqlCreate = CreateMidSql(parameters);
            GridView1.DataSource = List.GetGrid_Pages_not("select A.Username,A.Realname,A.id,A.Zhuti,A.KhId,A.Fenlei,A.Fangshi,A.KaishiSj,A.Zhixingren,A.Zhuangtai,A.JieshuSj,B.Name as FenleiName,D.Name as FangshiName,C.ZhuJiJc as KhName"
                + From + SqlCreate + " " + SafeSort(Sqlsort), parameters.ToArray());
            GridView1.DataBind();
            // The count reuses From and the filters without the sort, giving the total across all
            // pages.
            CountsLabel.Text = "" + List.GetCount("select count(A.id)" + From + SqlCreate, parameters.ToArray()) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page number. On PageIndex 2 of 5, Prev is "2" (index 1)
            // and Next is "4" (index 3). On the first page, Prev stays "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : ((GridView1.PageIndex) + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only header and data rows get hover colouring; pager and footer rows are untouched.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        /// <summary>
        /// 选中记录的ID
        /// </summary>
        private string CheckCbxUpdate()
        {
            // Joins the LabVisible text of every checked row with commas, for example "3,7". It
            // returns "" when no row is checked.
            string CbxName = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Gr = GridView1.Rows[i];
                CheckBox CbxTemp = (CheckBox)Gr.FindControl("CheckSelect");
                Label LbTemp = (Label)Gr.FindControl("LabVisible");
                if (CbxTemp.Checked)
                {
                    CbxName = CbxName == "" ? LbTemp.Text : CbxName + "," + LbTemp.Text;
                }
            }
            return CbxName;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // A null or empty direction becomes " desc" and anything else becomes "". The first
            // sort is therefore descending and each later click flips it. One direction is shared
            // by all columns.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "";
            }
            // For example, SortExpression "A.KaishiSj" first gives " order by A.KaishiSj desc". It
            // is saved in SortText after binding so later postbacks reuse it, and each bind sends
            // it through SafeSort again.
            string Sqlsort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(Sqlsort);
            SortText.Value = Sqlsort;
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // Any exception from parsing CommandName or setting PageIndex is shown as an alert,
            // and the grid is not rebound.
            try
            {
                // CommandName is a 1-based page, so "1" sets PageIndex 0.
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
            // A rejected input only shows an alert; the grid is still rebound below on its current
            // page.
            if (GoPage.Text.Trim() == "")
            {
                Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
            }
            else if (!int.TryParse(GoPage.Text.Trim(), out page))
            {
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
            else if (page < 1 || page > GridView1.PageCount)
            {
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            }
            else
            {
                // A page N in 1..PageCount becomes PageIndex N-1, so 3 shows index 2.
                GridView1.PageIndex = page - 1;
            }
            DataBindToGridview(SortText.Value);
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // Going back to the first page keeps a narrower search from leaving PageIndex past the
            // end of the new result.
            GridView1.PageIndex = 0;
            DataBindToGridview(SortText.Value);
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // A row is deleted, one statement at a time, only when its box is checked and its
            // LabVisible text is an integer. The log entry below is written once per click,
            // whatever the number of rows.
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Gr = GridView1.Rows[i];
                CheckBox CbxTemp = (CheckBox)Gr.FindControl("CheckSelect");
                Label LbTemp = (Label)Gr.FindControl("LabVisible");
                int id;
                if (CbxTemp.Checked && int.TryParse(LbTemp.Text, out id))
                {
                    List.ExeSql("delete from qp_crm_KeFu where id=@id", "@id", id);
                }
            }
            List.InsertLog("删除客服记录", "客服记录");
            DataBindToGridview(SortText.Value);
        }

        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("KeFu_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // If several rows are checked, the id value is a comma list such as "3,7"; if none is
            // checked, it is empty.
            Response.Redirect("KeFu_show.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("KeFu_update.aspx?id=" + CheckCbxUpdate() + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("KeFu.aspx");
        }
    }
}
