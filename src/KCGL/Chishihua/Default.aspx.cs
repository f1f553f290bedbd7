/*
 * Lists every qp_crm_KuFang row in a paged GridView and lets the user empty or zero the stock
 * recorded for each one in qp_crm_KuFangLB. Page_Load checks the session and, on the first request
 * only, wires the client scripts, binds the grid and applies the permission check.
 * DataBindToGridview is the single rebind point for paging, sorting and both row commands. It also
 * recomputes the pager labels and writes 1-based target page numbers into the pager buttons'
 * CommandName, which PagerButtonClick reads back. Each data row is given a stock summary during
 * RowDataBound.
 */
using ixvetro.Public;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;

namespace mivetia.KCGL.Chishihua
{
    public partial class Chushi : System.Web.UI.Page
    {
        /// <summary>
        /// One Db instance runs every query on this page.
        /// </summary>
        ixvetro.Public.Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    DataBindToGridview("order by id asc");
                    Bindquanxian();

                }
            }
            
        }
        public void Bindquanxian()
        {
            // Session["perstr"] is read without a null check, so a session that has a username but
            // no perstr throws here.
            List.QuanXianVis(GridView1, "ffff9", Session["perstr"].ToString());
        }

        public void BindAttribute()
        {
            // Each pager link runs showwait() first, and the postback goes ahead only if that
            // script does not return false.
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        /// <summary>
        /// Sqlsort is appended to the SELECT as written, so callers must pass a complete "order by"
        /// clause. Sorting builds that clause only from a column sort expression that has been
        /// checked.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            string strCount = "select count(id) from  qp_crm_KuFang";
            string strsql = "select * from qp_crm_KuFang " + Sqlsort + "";
            GridView1.DataSource = List.GetGrid_Pages_not(strsql);
            GridView1.DataBind();

            // The total comes from a separate COUNT query, not from the bound data.
            CountsLabel.Text = "" + List.GetCount(strCount) + "";
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // CommandName holds a 1-based page, while PageIndex is 0-based, so the previous page
            // number equals PageIndex. For example, PageIndex 3 (page 4) gives "3", and PageIndex
            // 0 stays at "1".
            btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
            // The next page is PageIndex + 2 in 1-based terms. For example, PageIndex 1 gives "3".
            // On the last page of a multi-page grid this yields PageCount + 1.
            btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
            btnLast.CommandName = GridView1.PageCount.ToString();
        }


        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dcrt = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                // Header and data rows get the hover-colour scripts.
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton QingKong = (LinkButton)e.Row.FindControl("QingKong");
                // The confirm text takes the first cell's text to name the warehouse. Returning
                // the confirm result means the postback is cancelled when the user declines.
                QingKong.Attributes.Add("onclick", "javascript:return confirm('确认清空仓库[" + e.Row.Cells[0].Text.ToString() + "]中的所有库存吗？将清空产品和产品对应的流水帐！')");
                LinkButton QingLing = (LinkButton)e.Row.FindControl("QingLing");
                QingLing.Attributes.Add("onclick", "javascript:return confirm('确认清零仓库[" + e.Row.Cells[0].Text.ToString() + "]中的所有库存吗？')");
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label cname = (Label)e.Row.FindControl("Label1");
                // SUM over zero matching rows returns NULL, which ToString turns into "". A
                // warehouse with no qp_crm_KuFangLB rows therefore shows "0种产品,共0件".
                string strsql = "select sum(Shuliang) as AllShuliang from [qp_crm_KuFangLB]  where CkId='" + Lid.Text + "'";
                SqlDataReader Dr_List = List.GetList(strsql);
                if (Dr_List != null && Dr_List.Read())
                {
                    if (Dr_List["AllShuliang"].ToString() == "")
                    {
                        string strsql2 = "select count(id) from  qp_crm_KuFangLB where CkId='" + Lid.Text + "'";
                        cname.Text = "" + List.GetCount(strsql2) + "种产品,共0件";
                    }
                    else
                    {
                        string strsql2 = "select count(id) from  qp_crm_KuFangLB where CkId='" + Lid.Text + "'";
                        cname.Text = "" + List.GetCount(strsql2) + "种产品,共" + Dr_List["AllShuliang"].ToString() + "件";
                    }
                }
                // The reader is closed even when Read returned no row.
                if (Dr_List != null)
                {
                    Dr_List.Close();
                }
            }
        }
        /// <summary>
        /// CommandArgument must convert to an integer, or Convert.ToInt32 throws. Both commands
        /// finish by rebinding with "order by id asc", which drops any chosen sort.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            #region 清空
            if (e.CommandName == "QingKong")
            {
                int ida = Convert.ToInt32(e.CommandArgument);
                // Every stock row of the warehouse supplies a CkId and CpId pair, and the matching
                // qp_crm_KuFangLS rows are deleted one pair at a time. This has to happen before
                // the qp_crm_KuFangLB rows are deleted, because those rows are the source of the
                // pairs.
                string strsql = "select * from qp_crm_KuFangLB where CkId='" + ida + "'";
                SqlDataReader Dr_List = List.GetList(strsql);
                while (Dr_List != null && Dr_List.Read())
                {
                    string strsql2 = "  Delete from qp_crm_KuFangLS  where CkId='" + Dr_List["CkId"].ToString() + "' and CpId='" + Dr_List["CpId"].ToString() + "'";
                    List.ExeSql(strsql2);
                }
                if (Dr_List != null)
                {
                    Dr_List.Close();
                }

                // Once the dependent qp_crm_KuFangLS rows are gone, all stock rows of the
                // warehouse are removed.
                string Sql = "delete from qp_crm_KuFangLB where CkId='" + ida + "'";
                List.ExeSql(Sql);

                DataBindToGridview("order by id asc");
            }
            #endregion
            #region 清零
            if (e.CommandName == "QingLing")
            {
                int ids = Convert.ToInt32(e.CommandArgument);
                string strsql = "select * from qp_crm_KuFangLB where CkId='" + ids + "'";
                SqlDataReader Dr_List = List.GetList(strsql);
                while (Dr_List != null && Dr_List.Read())
                {
                    // One Insertlsz call is made per stock row, passing that row's current
                    // Shuliang. It must run before the update below, which overwrites the quantity
                    // with 0.
                    List.Insertlsz("12", Dr_List["CkId"].ToString(), Dr_List["CpId"].ToString(), "0", Dr_List["Shuliang"].ToString(), "#", "0");
                }
                if (Dr_List != null)
                {
                    Dr_List.Close();
                }

                // All quantities for the warehouse are set to '0', and the rows themselves are
                // kept.
                string Sql = "Update qp_crm_KuFangLB  Set Shuliang='0'  where CkId='" + ids + "'";
                List.ExeSql(Sql);

                DataBindToGridview("order by id asc");
            }
            #endregion
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            string gridvSort = "";
            // The sort expression is concatenated into SQL, so only values that exactly match a
            // grid column's SortExpression are accepted, and anything else leaves the grid
            // unchanged.
            if (!IsGridSortExpression(e.SortExpression))
            {
                return;
            }
            // One direction flag is shared by all columns and flips on every click. With sort
            // expression "id", the first click gives " order by id desc" and the next gives "
            // order by id". Clicking another column continues the toggle instead of restarting it.
            if (this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
            {
                this.ViewState["SortDirection"] = " desc";
            }
            else this.ViewState["SortDirection"] = "";
            gridvSort = " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(gridvSort);
        }

        /// <summary>
        /// The match is exact and case-sensitive, and columns with an empty SortExpression never
        /// match.
        /// </summary>
        private bool IsGridSortExpression(string sortExpression)
        {
            foreach (DataControlField field in GridView1.Columns)
            {
                if (!string.IsNullOrEmpty(field.SortExpression) && field.SortExpression == sortExpression)
                {
                    return true;
                }
            }
            return false;
        }
        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The clicked button's CommandName is a 1-based page set by DataBindToGridview, so
                // 1 is subtracted. A non-numeric value or a negative index throws and ends up in
                // the alert below.
                GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview("order by id asc");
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
                // Checks run in order: empty input, then "0" or a number above PageCount, then a
                // range check. Non-numeric text makes Convert.ToInt32 throw into the catch. Input
                // "-2" passes the first two checks, gives pagei = -3, fails the range check and
                // leaves PageIndex unchanged.
                if (GoPage.Text.Trim().ToString() == "")
                {
                    Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
                }
                else
                    if (GoPage.Text.Trim().ToString() == "0" || System.Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
                    {
                        Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
                    }
                    else
                    {
                        if (GoPage.Text.Trim() != "")
                        {
                            int pagei = int.Parse(GoPage.Text.Trim()) - 1;
                            if ((pagei >= 0) && (pagei < GridView1.PageCount))
                            {
                                GridView1.PageIndex = pagei;
                            }
                        }
                    }
                // The grid is rebound in every case that does not throw, including after the
                // validation alerts.
                DataBindToGridview("order by id asc");
            }
            catch
            {
                // The catch rebinds before showing the alert, so the grid still renders after
                // invalid input.
                DataBindToGridview("order by id asc");
                Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
            }

        }
    }
}
