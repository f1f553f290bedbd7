/*
 * Lists rows of qp_crm_YinShuaPin with filtering, sorting, paging and totals, and routes the add,
 * show, update and delete buttons. CreateMidSql turns the Mingcheng box into an extra WHERE
 * clause, and DataBindToGridview applies it to the grid, to three column sums and to the row
 * count. The current sort clause lives in the hidden SortText field, so search, paging and delete
 * all rebind with the same order. Pager buttons carry their 1-based target page in CommandName,
 * set during each bind. Checkbox helpers collect the IDs of checked rows for delete, show and
 * update, and Bindquanxian hides or shows those buttons from the session's perstr value.
 */
using System;
using System.Text.RegularExpressions;
using System.Web; 
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data;
using System.Data.SqlClient;
namespace mivetia.ShiChang.YinShuaPin
{
    public class YinShuaPin : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button AddData;
        protected Button ShowData;
        protected Button UpdateData;
        protected Button DelData;
        protected TextBox Mingcheng;
        protected Button SearchData;
        protected Button Button2;
        protected GridView GridView1;
        protected Label Yinliang;
        protected Label Kucun;
        protected Label Zongjia;
        protected LinkButton btnFirst;
        protected LinkButton btnPrev;
        protected LinkButton btnNext;
        protected LinkButton btnLast;
        protected TextBox GoPage;
        protected Button Button1;
        protected Label CountsLabel;
        protected Label CurrentlyPageLabel;
        protected Label AllPageLabel;
        protected HtmlInputHidden SortText;

        /// <summary>
        /// Returns "" when Mingcheng is empty, otherwise an " and Mingcheng like '%…%'" fragment;
        /// every query here ends in "where 1=1", so the fragment appends the same filter to grid,
        /// sums and count.
        /// </summary>
        public string CreateMidSql()
        {
            string midsql = string.Empty;
            if (this.Mingcheng.Text != "")
            { midsql += " and Mingcheng like '%" + List.GetFormatStr(Mingcheng.Text) + "%'"; }
            return midsql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The first bind uses SortText's initial value; later sorts and page changes
                // rebind from their own handlers.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview(SortText.Value, CreateMidSql());
                    Bindquanxian();
                }
            }
        }

        /// <summary>
        /// Each button is passed to QuanXianVis with its own code string and the session's perstr
        /// text.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(AddData, "jjjj3ab", Session["perstr"].ToString());
            List.QuanXianVis(UpdateData, "jjjj3ac", Session["perstr"].ToString());
            List.QuanXianVis(ShowData, "jjjj3ad", Session["perstr"].ToString());
            List.QuanXianVis(DelData, "jjjj3ae", Session["perstr"].ToString());

        }


        public void BindAttribute()
        {
            // Pressing Enter in Mingcheng clicks SearchData and returns false, so the browser's
            // default form submit does not also run.
            Mingcheng.Attributes["onkeydown"] = @"if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            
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
        /// Sqlsort is an ORDER BY clause or empty, and SqlCreate is a filter fragment from
        /// CreateMidSql; both are appended to every query so totals, rows and count match.
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            // Only an empty value or a single "order by column" with optional " desc" is kept,
            // e.g. " order by Mingcheng desc"; anything else, such as " order by id, Name",
            // becomes "" and the grid is unordered.
            if (!Regex.IsMatch(Sqlsort ?? "", @"^(\s*order by [\w\.\[\]]+( desc)?)?$", RegexOptions.IgnoreCase))
            {
                Sqlsort = "";
            }

            string strssel = "select * from [qp_crm_YinShuaPin]  where 1=1";
            string strCommandSql = strssel + SqlCreate;

            // Sums Yinliang over the filtered rows; a read or format failure leaves the label at
            // "0.00".
            string strss2 = "select sum(Yinliang) as AllShuliang from [qp_crm_YinShuaPin] where 1=1 "+SqlCreate+" ";
            SqlDataReader dr2 = List.GetList(strss2);

            if (dr2.Read())
            {
                try
                {
                    // "{0:N}" writes the sum with group separators and two decimals in the current
                    // culture, e.g. 1234.5 as "1,234.50" under en-US.
                    Yinliang.Text = string.Format("{0:N}", dr2["AllShuliang"]);
                }
                catch 
                {
                    Yinliang.Text = "0.00";
                }                
            }
            else
            {
                Yinliang.Text = "0.00";
            }
            dr2.Close();

            // Same pattern as above for the Kucun total.
            string strs24 = "select sum(Kucun) as AllShuliang from [qp_crm_YinShuaPin] where 1=1 " + SqlCreate + " ";
            SqlDataReader dr24 = List.GetList(strs24);

            if (dr24.Read())
            {
                try
                {
                    Kucun.Text = string.Format("{0:N}", dr24["AllShuliang"]);
                }
                catch 
                {
                    Kucun.Text = "0.00";
                }                
            }
            else
            {
                Kucun.Text = "0.00";
            }
            dr24.Close();

            // Same pattern for the Zongjia total.
            string strss4 = "select sum(Zongjia) as AllShuliang from [qp_crm_YinShuaPin] where 1=1 " + SqlCreate + " ";
            SqlDataReader dr4 = List.GetList(strss4);

            if (dr4.Read())
            {
                try
                {
                    Zongjia.Text = string.Format("{0:N}", dr4["AllShuliang"]); 
                }
                catch 
                {
                    Zongjia.Text = "0.00";
                }
            }
            else
            {
                Zongjia.Text = "0.00";
            }
            dr4.Close();
            string strSqlCommon = @"" + strCommandSql + " " + Sqlsort + "";
            // The grid gets the filtered, sorted rows; PageCount and PageIndex are read only after
            // DataBind.
            GridView1.DataSource = List.GetGrid_Pages_not(strSqlCommon);
            GridView1.DataBind();
            // The record count uses the same filter fragment, aliased to table A.
            string strst="select count(A.id) from [qp_crm_YinShuaPin] as [A] where 1=1";           
            string sqla = strst + SqlCreate;
            CountsLabel.Text = "" + List.GetCount(sqla) + "";
            this.AllPageLabel.Text = System.Convert.ToString(this.GridView1.PageCount);
            this.CurrentlyPageLabel.Text = System.Convert.ToString(this.GridView1.PageIndex + 1);

            // CommandName holds the 1-based page that PagerButtonClick moves to; e.g. on index 2
            // of 5, Prev is "2", Next is "4" and Last is "5".
            btnFirst.CommandName = "1";
            // A 0-based PageIndex equals the 1-based number of the previous page; on the first
            // page Prev stays at "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // With a single page Next points to page 1; otherwise it is the current 1-based page
            // plus one.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
           
        }



        /// <summary>
        /// Data and header rows get mouse-over and mouse-out handlers that call the page's color
        /// scripts.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType drt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {

                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

            }

        }
        /// <summary>
        /// Starts from "0" and appends ",id" for each checked row, e.g. "0,5,9"; with nothing
        /// checked the result is "0", which DelData_Click places inside an IN list.
        /// </summary>
        private string CheckCbxDel()
        {
            string resultid = "0";

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox chk = (CheckBox)row.FindControl("CheckSelect");
                Label lbid = (Label)row.FindControl("LabVisible");

                if (chk.Checked == true)
                {
                    if (resultid == "")
                    {
                        resultid = lbid.Text.ToString();
                    }
                    else
                    {
                        resultid += "," + lbid.Text.ToString();
                    }

                }

            }
            return resultid;
        }


        /// <summary>
        /// Collects the LabNameVisible texts of checked rows as a comma list, or "" when none are
        /// checked.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string resultid = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox chk = (CheckBox)row.FindControl("CheckSelect");
                Label lbid = (Label)row.FindControl("LabNameVisible");

                if (chk.Checked == true)
                {
                    if (resultid == "")
                    {
                        resultid = lbid.Text.ToString();
                    }
                    else
                    {
                        resultid += "," + lbid.Text.ToString();
                    }

                }

            }
            return resultid;
        }

        /// <summary>
        /// Collects LabVisible IDs of checked rows as "3,7", or "" when none are checked; the
        /// result goes straight into the id query parameter.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string resultid = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox chk = (CheckBox)row.FindControl("CheckSelect");
                Label lbid = (Label)row.FindControl("LabVisible");

                if (chk.Checked == true)
                {
                    if (resultid == "")
                    {
                        resultid = lbid.Text.ToString();
                    }
                    else
                    {
                        resultid += "," + lbid.Text.ToString();
                    }


                }

            }
            return resultid;
        }
        /// <summary>
        /// One SortDirection in ViewState serves all columns and flips on each click: the first
        /// sort is " desc", the next ascending, and so on, even when the column changes.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string strsqlsort = "";
            if (ViewState["SortDirection"] == null || (ViewState["SortDirection"].ToString().CompareTo("") == 0))
            {
                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";

            strsqlsort = " order by " + e.SortExpression + ViewState["SortDirection"];

            DataBindToGridview(strsqlsort, CreateMidSql());
            // The clause is stored after binding, so later searches, page changes and deletes
            // reuse it.
            SortText.Value = strsqlsort;
        }
        /// <summary>
        /// Converts the clicked button's 1-based CommandName to a PageIndex; a value that does not
        /// parse, or "0", which gives -1 and is rejected by the GridView, lands in the catch and
        /// shows an alert instead.
        /// </summary>
        protected void PagerButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                GridView1.PageIndex = System.Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());

            }
            catch
            {
                Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
            }
        }
        /// <summary>
        /// Goes to the page typed in GoPage: empty text alerts, "0" or a number above PageCount
        /// alerts, non-numeric text throws into the catch, and a valid number such as "3" of 5 sets
        /// PageIndex to 2.
        /// </summary>
        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            try
            {

                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");

                }
                else
                {
                    // The "0" test is on the text, so "00" passes it, but newPage becomes -1 and
                    // the range check below skips it.
                    if (GoPage.Text.Trim().ToString() != "0" && System.Convert.ToInt32(GoPage.Text.Trim().ToString()) <= this.GridView1.PageCount)
                    {
                        if (GoPage.Text.Trim() != "")
                        {

                            int newPage = int.Parse(GoPage.Text.Trim()) - 1;

                            if (newPage >= 0 && newPage < this.GridView1.PageCount)
                            {

                                GridView1.PageIndex = newPage;

                            }

                        }
                    }
                    else
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }

                }

                // The grid is rebound in every path, so it is drawn with the current filter and
                // sort even after an alert.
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
            // Deletes every row whose ID is in the comma list, then rebinds with the same sort and
            // filter so the totals and paging reflect the removal.
            string resultid = CheckCbxDel();
            string strss = "  Delete from qp_crm_YinShuaPin  where ID in (" + resultid + ")";
            List.ExeSql(strss);
            List.InsertLog("删除印刷品", "印刷品管理");
            DataBindToGridview(SortText.Value, CreateMidSql());
        }
        protected void AddData_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPin_add.aspx");
        }
        /// <summary>
        /// Show and update send the checked IDs, possibly empty or several, to the target page in
        /// the id parameter.
        /// </summary>
        protected void ShowData_Click(object sender, EventArgs e)
        {
            string resultid = CheckCbxUpdate();
            Response.Redirect("YinShuaPin_show.aspx?id=" + resultid + "");
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            string resultid = CheckCbxUpdate();
            Response.Redirect("YinShuaPin_update.aspx?id=" + resultid + "");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPin.aspx");

        }
    }
}
