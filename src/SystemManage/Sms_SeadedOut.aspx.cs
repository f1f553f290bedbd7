/*
 * Lists sent SMS records from SendedOutBox in a paged, sortable GridView, with filters on username
 * and send day and bulk deletion of checked rows. Every rebind goes through DataBindToGridview. It
 * takes the sort clause kept in the hidden SortText field and the WHERE fragment that CreateMidSql
 * rebuilds from the text boxes, so paging, searching and deleting all keep the current filter and
 * order. Pager buttons carry 1-based target pages in CommandName, refreshed on each bind. On the
 * first load, List.QuanXianVis sets access to the delete button and grid from the session's
 * perstr.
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
using System.Text.RegularExpressions;
using ixvetro.Public;
namespace mivetia.SystemManage
{
    public class Sms_SeadedOut : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button DelData;
        protected TextBox Realname;
        protected TextBox Settimes;
        protected Button SearchData;
        protected Button Button2;
        protected GridView GridView1;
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

        Db List = new Db();
        /// <summary>
        /// Returns AND clauses to follow "where 1=1", or an empty string when both boxes are empty.
        /// Username is matched with wildcards on both sides. The day is compared after convert
        /// style 120 to char(10), so any send time on the chosen day matches regardless of time of
        /// day.
        /// </summary>
        public string CreateMidSql()
        {
            string CreateMidSql = string.Empty;
            if (Realname.Text != "")
            {
                CreateMidSql = CreateMidSql + " and username like '%" + List.GetFormatStr(Realname.Text) + "%'";
            }
            if (Settimes.Text != "")
            {
                CreateMidSql = CreateMidSql + " and convert(char(10),cast(SendTime as datetime),120)=convert(char(10),cast('" + List.GetFormatStr(Settimes.Text) + "' as datetime),120) ";
            }

            return CreateMidSql;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {

                BindAttribute();
                // SortText is empty on the first load, so rows come back in the database's default
                // order.
                DataBindToGridview(SortText.Value, CreateMidSql());

                Bindquanxian();

            }




        }

        public void Bindquanxian()
        {
            // Both controls get the same code and the session's perstr; a missing perstr throws
            // here.
            List.QuanXianVis(DelData, "iiii9", Session["perstr"].ToString());
            List.QuanXianVis(GridView1, "iiii9", Session["perstr"].ToString());


        }



        public void BindAttribute()
        {


            Settimes.Attributes.Add("readonly", "readonly");
            // Pressing Enter in Realname clicks SearchData and cancels the key's default action,
            // so the search runs with its wait script.
            Realname.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";

            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            // chkyema gates the go-to-page postback in the browser; Button1_Click1 still validates
            // the number on the server.
            Button1.Attributes["onclick"] = "javascript:return chkyema();";




        }


        /// <summary>
        /// Sqlsort is kept only if it is empty or exactly " order by name" with an optional "
        /// desc". For example, " order by SendTime desc" passes, while anything with other
        /// characters is reduced to "".
        /// </summary>
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            if (Sqlsort != null && !Regex.IsMatch(Sqlsort, @"^( order by [\w\.]+( desc)?)?$"))
            {
                Sqlsort = "";
            }
            string page11 = "select * from SendedOutBox where 1=1";
            string page111 = "select count(id) from SendedOutBox where 1=1";
            string page22 = page11 + SqlCreate;
            string page222 = page111 + SqlCreate;
            string page2;
            page2 = "" + page22 + " " + Sqlsort + "";
            // The grid's own paging picks the visible rows from PageIndex, which callers set
            // before calling this method.
            GridView1.DataSource = List.GetGrid_Pages_not(page2);
            GridView1.DataBind();
            string page3;
            page3 = "" + page222 + "";
            // The count query uses the same filter but no ORDER BY.
            CountsLabel.Text = "" + List.GetCount(page3) + "";
            AllPageLabel.Text = System.Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = System.Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName values are 1-based pages. Prev is PageIndex, floored at 1; Next is
            // PageIndex+2 unless there is only one page. For example, at PageIndex 3 of 10 pages,
            // Prev=3, Next=5 and Last=10.
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Only header and data rows get hover handlers; footer and pager rows are skipped.
            if (e.Row.RowType != DataControlRowType.Header && e.Row.RowType != DataControlRowType.DataRow) return;
            e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
            e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";


        }


        /// <summary>
        /// Collects ids of checked rows from the LabVisible label, skipping text that does not
        /// parse as a long. sch starts as "0", so checked ids 5 and 9 give "0,5,9", and no checks
        /// gives "0". This keeps the IN list in DelData_Click non-empty.
        /// </summary>
        private string CheckCbxDel()
        {
            string sch = "0";

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label uid = (Label)row.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    long id;
                    if (!long.TryParse(uid.Text.Trim(), out id))
                    {
                        continue;
                    }
                    if (sch == "")
                    {
                        sch = id.ToString();
                    }
                    else
                    {
                        sch = sch + "," + id.ToString();
                    }
                }
            }

            return sch;


        }


        /// <summary>
        /// Same walk over checked rows, but joins the raw LabNameVisible text with commas; the
        /// result is empty when nothing is checked.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string sch = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label uid = (Label)row.FindControl("LabNameVisible");
                if (cb.Checked == true)
                {
                    if (sch == "")
                    {
                        sch = uid.Text.ToString();
                    }
                    else
                    {
                        sch = sch + "," + uid.Text.ToString();
                    }
                }
            }

            return sch;


        }




        /// <summary>
        /// Like CheckCbxDel, but joins the raw LabVisible text without parsing it, starting from an
        /// empty string.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string sch = string.Empty;

            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cb = (CheckBox)row.FindControl("CheckSelect");
                Label uid = (Label)row.FindControl("LabVisible");
                if (cb.Checked == true)
                {
                    if (sch == "")
                    {
                        sch = uid.Text.ToString();
                    }
                    else
                    {
                        sch = sch + "," + uid.Text.ToString();
                    }
                }
            }

            return sch;


        }





        /// <summary>
        /// One ViewState flag is shared by all columns and flips on every click. The first sort is
        /// descending, and the next click is ascending even on a different column. The clause is
        /// saved in SortText so later binds reuse it, and it still passes the pattern check in
        /// DataBindToGridview.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortstr = "";
            if (ViewState["SortDirection"] == null || ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {

                ViewState["SortDirection"] = " desc";
            }
            else ViewState["SortDirection"] = "";
            sortstr = " order by " + e.SortExpression + ViewState["SortDirection"];
            DataBindToGridview(sortstr, CreateMidSql());
            SortText.Value = sortstr;
        }


        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The CommandName page is turned into a 0-based PageIndex. A parse or bind failure
                // shows the "no such page" alert instead.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)(sender)).CommandName) - 1;
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                Response.Write("<script language='javascript'>" + "alert('没有这么多页！');</script>");

            }
        }

        /// <summary>
        /// Empty text, a literal "0", or a page above PageCount gets an alert and leaves PageIndex
        /// unchanged. Non-numeric text throws in Convert.ToInt32 and lands in the catch. "-1"
        /// passes the checks but gives target -2, which the range test rejects. Every path rebinds,
        /// so the grid is always redrawn.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            try
            {

                int target;
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>" + "alert('页码不可以为空!');</script>");

                }
                else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                {
                    Response.Write("<script language='javascript'>" + "alert('页码不是一个有效值!');</script>");
                }
                else
                {
                    if (GoPage.Text.Trim() != "")
                    {
                        target = int.Parse(GoPage.Text.Trim()) - 1;
                        if (target >= 0 && target < GridView1.PageCount)
                        {
                            GridView1.PageIndex = target;

                        }
                    }
                }
                DataBindToGridview(SortText.Value, CreateMidSql());
            }
            catch
            {
                DataBindToGridview(SortText.Value, CreateMidSql());
                Response.Write("<script language='javascript'>" + "alert('请输入有效的页码字符！');</script>");
            }
        }





        protected void SearchData_Click(object sender, EventArgs e)
        {

            DataBindToGridview(SortText.Value, CreateMidSql());



        }
        /// <summary>
        /// Runs only if the browser's delcheck allowed the postback. It deletes the IDs from
        /// CheckCbxDel, always including the leading 0, logs the action, then rebinds with the
        /// current filter and sort.
        /// </summary>
        protected void DelData_Click(object sender, EventArgs e)
        {
            string a;
            a = CheckCbxDel();
            string strInsert;

            strInsert = "Delete from SendedOutBox  where ID in (" + a + ")";

            List.ExeSql(strInsert);
            List.InsertLog("删除已发送短信", "已发送短信");

            DataBindToGridview(SortText.Value, CreateMidSql());



        }

        /// <summary>
        /// A redirect to the same page is a fresh GET, which clears the filters, the sort and the
        /// page position.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Sms_SeadedOut.aspx");
        }
    }

}
