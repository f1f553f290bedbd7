/*
 * Lists stock-count sheets from qp_crm_Pandian for the warehouses the session user is listed on,
 * with title, warehouse and date filters, sorting, paging and per-row delete or undo. Every rebind
 * goes through DataBindToGridview, which takes the ORDER BY clause from GetSortLie (kept in
 * ViewState) and the extra WHERE conditions from CreateMidSql, so filters and sort carry over
 * through paging and row commands. Page_Load first requires Session["username"], then on the first
 * request fills the warehouse list, wires client scripts, binds the grid and applies permissions.
 * Undoing a finished sheet reverses each detail row's difference against qp_crm_KuFangLB
 * quantities before rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.KCGL.Pandian
{
    public partial class Pandian : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;


        /// <summary>
        /// Builds the extra conditions appended after the fixed "where 1=1" filter in
        /// DataBindToGridview; each piece begins with " and ", so any number of them can be
        /// combined and an empty result leaves the base query as it is.
        /// </summary>
        public string CreateMidSql()
        {

            string SqlCreate = string.Empty;

            if (Biaoti.Text != "")
            {
                SqlCreate = SqlCreate + " and A.Biaoti like '%" + List.GetFormatStr(Biaoti.Text) + "%'";
            }
            if (CkId.SelectedValue != "")
            {
                SqlCreate = SqlCreate + " and A.CkId = '" + CkId.SelectedValue + "'";
            }
            // The date range applies only when both ends are given; one end alone is ignored.
            // Besides BETWEEN, a row whose Riqi falls on the same calendar day as either end
            // (datediff in days equal to 0) also matches, so an entry with a time of day on the
            // end date, which BETWEEN against a midnight end value would drop, is still listed.
            if (Starttime.Text != "" && Endtime.Text != "")
            {
                SqlCreate = SqlCreate + " and ((Riqi between '" + Starttime.Text.Replace("'", "''") + "'and  '" + Endtime.Text.Replace("'", "''") + "') or datediff(dd,Riqi,'" + Starttime.Text.Replace("'", "''") + "')=0 or datediff(dd,Riqi,'" + Endtime.Text.Replace("'", "''") + "')=0)";
            }
            return SqlCreate;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // Without a login name the page writes a script that alerts and sends the parent
            // window to the main page, and Response.End stops the rest of the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // A warehouse is offered only if its KcUsername text contains the user name
                    // followed by a comma, so the user name "abc" is found in a list stored as
                    // "abc,xyz,".
                    string srSql = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                    list.Bind_DropDownList_kong(CkId, srSql, "id", "Name"); 

                    BindAttribute();
                    // On the first request the initial sort comes from the hidden SortText field
                    // and is copied into ViewState, where GetSortLie reads it for every later
                    // rebind.
                    this.ViewState["SortLie"] = this.SortText.Value;
                    DataBindToGridview(GetSortLie(), CreateMidSql());
                    // Reads Session["perstr"] with ToString, so that entry has to be set once the
                    // user name is.
                    Bindquanxian();

                }

            }
        }

        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "ffff4", Session["perstr"].ToString());
            List.QuanXianVis(this.GridView1, "ffff4", Session["perstr"].ToString());
        }

        /// <summary>
        /// 给控件绑定属性
        /// </summary>
        public void BindAttribute()//绑定客户端属性
        {

            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");

 

             
            // showwait runs on search, add and pager clicks, and its return value decides whether
            // the postback goes ahead; the go-to-page button uses chkyema instead.
            this.SearchData.Attributes["onclick"] = "javascript:return showwait();";
            this.AddData.Attributes["onclick"] = "javascript:return showwait();";

            this.btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            this.btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            this.btnNext.Attributes["onclick"] = "javascript:return showwait();";
            this.btnLast.Attributes["onclick"] = "javascript:return showwait();";
            this.Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        /// <summary>
        /// 绑定显示GridView1数据集
        /// </summary>
        ///<param name="Sqlsort">排序语句</param>
        ///<param name="SqlCreate">自定义条件语句</param>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            string SqlStrCmd;
            // The base query joins each sheet to its warehouse and repeats the CHARINDEX user
            // filter used for the drop-down, so sheets from warehouses the user is not listed on
            // stay out whatever conditions are appended.
            SqlStrCmd = "select A.*,C.Name as CkName from [qp_crm_Pandian] as [A]  inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id  where 1=1 " +
                " and (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0)";
            string SqlStr = SqlStrCmd + SqlCreate;
            string SortLie = Sqlsort;
            string MySqlStr = "";

            MySqlStr = "" + SqlStr + " " + SortLie + "";
            GridView1.DataSource = List.GetGrid_Pages_not(MySqlStr);
            GridView1.DataBind();

            string sCount;
            // The count query gets the same join, user filter and SqlCreate conditions, so
            // CountsLabel shows the number of matching sheets, while the page labels come from the
            // grid after binding.
            sCount = "select count(A.id) from [qp_crm_Pandian] as [A]  inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id  where 1=1 " +
                " and (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',C.KcUsername) > 0)";

            string Count = sCount + SqlCreate;
            this.CountsLabel.Text = "" + List.GetCount(Count) + "";
            this.AllPageLabel.Text = System.Convert.ToString(this.GridView1.PageCount);
            this.CurrentlyPageLabel.Text = System.Convert.ToString(this.GridView1.PageIndex + 1);



            // Each pager link carries its one-based target page in CommandName, read by
            // PagerButtonClick. On the third page PageIndex is 2, so Prev gets "2" and Next gets
            // "4"; on the first page Prev stays "1", and with a single page Next gets "1".
            btnFirst.CommandName = "1";
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();//第一页么，前一页传1并且该页标签显示1
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = this.GridView1.PageCount.ToString();
        }

        //绑定前和绑定后事件
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and data rows both get the hover handlers; only data rows get the action
            // setup below.
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

                    if (e.Row.RowType == DataControlRowType.DataRow)
                    {

                        // Both command links ask for confirmation in the browser; a cancelled
                        // confirm stops the postback, so RowCommand is not raised.
                        LinkButton ShanChu = (LinkButton)e.Row.FindControl("ShanChu");
                        ShanChu.Attributes.Add("onclick", "javascript:return confirm('确认删除此盘点单吗')");

                        LinkButton CheXiao = (LinkButton)e.Row.FindControl("CheXiao");
                        CheXiao.Attributes.Add("onclick", "javascript:return confirm('确认撤消此盘点单吗')");

                        Label Lzt = (Label)e.Row.FindControl("Lzt");
                        Label Lid = (Label)e.Row.FindControl("Lid");

                        Label Label1 = (Label)e.Row.FindControl("Label1");
                        Label Label2 = (Label)e.Row.FindControl("Label2");

                        // Lzt holds the sheet status: 1 gets execute and edit links built from the
                        // row id in Lid, plus delete; 2 hides delete and shows undo; any other
                        // value shows only delete.
                        if (Lzt.Text == "1")
                        {
                            Label1.Text = "<a href='Pandian_zhixing.aspx?id=" + Lid.Text + "'>" + "执行" + "</a>";
                            Label2.Text = "<a href='Pandian_update.aspx?id=" + Lid.Text + "'>" + "修改" + "</a>";


                            ShanChu.Visible = true;
                            CheXiao.Visible = false;
                        }
                        else if (Lzt.Text == "2")
                        {
                            Label1.Text = "";
                            Label2.Text = "";

                            ShanChu.Visible = false;
                            CheXiao.Visible = true;
                        }
                        else
                        {
                            Label1.Text = "";
                            Label2.Text = "";

                            ShanChu.Visible = true;
                            CheXiao.Visible = false;
                        }

                    }
                    break;

                case DataControlRowType.Footer:

                    break;
            }
        }


        /// <summary>
        /// CommandArgument is parsed with Convert.ToInt32, so both commands need the numeric sheet
        /// id.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                string str = "delete from qp_crm_Pandian where id='" + id + "'";
                List.ExeSql(str);

                DataBindToGridview(GetSortLie(), CreateMidSql());
            }

            if (e.CommandName == "CheXiao")
            {
                int id = Convert.ToInt32(e.CommandArgument);

                // The status change to 3 is only built here; it runs inside the check below, so
                // only a sheet currently in status 2 is marked undone and has its stock reversed.
                string str = "Update qp_crm_Pandian  Set Zhuangtai='3'  where id='" + id + "'";



                //修改新的库存flag
                string strc = "select CkId from qp_crm_Pandian where id='" + id + "' and Zhuangtai='2'";
                SqlDataReader drc = List.GetList(strc);
                if (drc != null && drc.Read())
                {
                    List.ExeSql(str);
                    string strz = "select CpId,Chayi from qp_crm_PandianMx where Keyid='" + id + "'";
                    SqlDataReader drz = List.GetList(strz);
                    while (drz.Read())
                    {

                        // Each detail row's Chayi is reversed: a negative difference adds its
                        // absolute value back to the warehouse's stock for that product, inserting
                        // a stock row when none exists, and a zero or positive one is subtracted.
                        // Chayi -5 adds 5; Chayi 3 takes 3 away. decimal.Parse throws if Chayi is
                        // empty or not a number.
                        if (decimal.Parse(drz["Chayi"].ToString()) < 0)
                        {

                            string Sqlj = "select Shuliang from qp_crm_KuFangLB where CkId='" + drc["CkId"].ToString() + "' and CpId='" + drz["CpId"].ToString() + "'";
                            SqlDataReader drj = List.GetList(Sqlj);
                            if (drj.Read())
                            {
                                string strj = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang+" + drz["Chayi"].ToString().Replace("-", "") + "  where CkId='" + drc["CkId"].ToString() + "' and CpId='" + drz["CpId"].ToString() + "'";
                                List.ExeSql(strj);
                            }
                            else
                            {
                                string stry = "insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values ('" + drz["CpId"].ToString() + "','" + drz["Chayi"].ToString().Replace("-", "") + "','" + drc["CkId"].ToString() + "')";
                                List.ExeSql(stry);
                            }
                            drj.Close();
                        }
                        else
                        {
                            string strj = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + drz["Chayi"].ToString().Replace("-", "") + "  where CkId='" + drc["CkId"].ToString() + "' and CpId='" + drz["CpId"].ToString() + "'";
                            List.ExeSql(strj);
                        }


                    }
                    drz.Close();
                }
                // drc stays open through the detail loop because its CkId is read there; Updatelsz
                // below runs whether or not the sheet was in status 2.
                if (drc != null)
                {
                    drc.Close();
                }


                //库存最新
                List.Updatelsz("6", "/KCGL/Pandian/Pandian_lsz.aspx", id.ToString());

                DataBindToGridview(GetSortLie(), CreateMidSql());
            }
        }


        /// <summary>
        /// 检索是否有选择数据
        /// </summary>

        private string CheckCbxDel()
        {
            // Joins the LabVisible text of checked rows with commas, starting from "0", so rows 7
            // and 9 checked give "0,7,9".
            string strwhere = "0";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox cbxSelected = (CheckBox)Row.FindControl("CheckSelect");
                Label LabelVisi = (Label)Row.FindControl("LabVisible");

                if (cbxSelected.Checked == true)//判断单元选择是否打开
                {
                    if (strwhere == "")
                        strwhere = LabelVisi.Text.ToString();
                    else
                        strwhere = strwhere + "," + LabelVisi.Text.ToString();//判断选择的是第一个还是多个
                }
            }
            return strwhere;
        }

        private string CheckCbxNameDel()
        {
            string strwhere = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox cbxSelected = (CheckBox)Row.FindControl("CheckSelect");
                Label LabelNameVisi = (Label)Row.FindControl("LabNameVisible");
                if (cbxSelected.Checked == true)//判断单元选择是否打开
                {
                    if (strwhere == "")
                        strwhere = LabelNameVisi.Text.ToString();
                    else
                        strwhere = strwhere + "," + LabelNameVisi.Text.ToString();//判断选择的是第一个还是多个
                }
            }
            return strwhere;

        }

        /// <summary>
        /// Joins the LabVisible ids of checked rows with commas, for example "7,9"; with nothing
        /// checked the result is empty.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string strwhere = string.Empty;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow Row = GridView1.Rows[i];
                CheckBox cbxSelected = (CheckBox)Row.FindControl("CheckSelect");
                Label LabelVisi = (Label)Row.FindControl("LabVisible");

                if (cbxSelected.Checked == true)//判断单元选择是否打开
                {
                    if (strwhere == "")
                        strwhere = LabelVisi.Text.ToString();
                    else
                        strwhere = strwhere + "," + LabelVisi.Text.ToString();//判断选择的是第一个还是多个
                }
            }
            return strwhere;

        }


        /// <summary>
        /// 在GridView1单元格绑定一次执行时事件GridView1_Sorting (Grid排序)
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string SortLie = "";//排序语句
            // Each sort click flips one shared direction between " desc" and ascending, whatever
            // column is clicked: the first click sorts descending, the next ascending.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else
                this.ViewState["SortDirection"] = "";

            SortLie = " order by " + e.SortExpression + this.ViewState["SortDirection"].ToString();

            DataBindToGridview(SortLie, CreateMidSql());
            this.ViewState["SortLie"] = SortLie;
            this.SortText.Value = SortLie;

        }

        /// <summary>
        /// Returns the saved ORDER BY clause, or an empty string when none was saved, leaving the
        /// query unsorted.
        /// </summary>
        private string GetSortLie()
        {
            object sortLie = this.ViewState["SortLie"];
            return sortLie == null ? "" : sortLie.ToString();
        }

        /// <summary>
        /// 底部上一页，下一页等按钮事件
        /// </summary>
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName holds a one-based page number, hence the minus one; a cast or parse
                // failure is caught and shown as an alert.
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;

                DataBindToGridview(GetSortLie(), CreateMidSql());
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
                // Empty input, "0" and numbers above PageCount get an alert; text that is not a
                // number makes Convert.ToInt32 throw into the catch. "-1" passes both checks, but
                // num becomes -2 and fails the range test, so the page stays as it was.
                if (this.GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");

                }
                else if (this.GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(this.GoPage.Text.Trim().ToString()) > this.GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (this.GoPage.Text.Trim() != "")
                    {
                        int num = int.Parse(this.GoPage.Text.Trim()) - 1;
                        if ((num >= 0) && (num < this.GridView1.PageCount))
                        {
                            GridView1.PageIndex = int.Parse(this.GoPage.Text.Trim()) - 1;
                        }
                    }
                }
                // Runs after every branch that did not throw, alerts included, so the grid is
                // always shown again.
                DataBindToGridview(GetSortLie(), CreateMidSql());
            }
            catch
            {
                DataBindToGridview(GetSortLie(), CreateMidSql());
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }
        }

        /// <summary>
        /// 查询检索
        /// </summary>
        protected void SearchData_Click(object sender, EventArgs e)
        {
            DataBindToGridview(GetSortLie(), CreateMidSql());

        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("Pandian_add.aspx");
        }

        protected void ShowData_Click(object sender, EventArgs e)
        {
            // The checked ids become the id parameter that Pandian_show uses for both its header
            // query and its detail grid.
            Response.Redirect("Pandian_show.aspx?id=" + CheckCbxUpdate() + "");
        }


        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Pandian.aspx");
        }
    }
}
