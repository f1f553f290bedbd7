/*
 * Lists stock records in the warehouses the current user manages, joined to product names and
 * units and to warehouse names. Optional warehouse and product filters, paging and an export are
 * available. DataBindToGridview builds the FROM/WHERE text and the name/value parameter list once
 * and uses both for the page data and the total count. Each bind sets the pager buttons' 1-based
 * target pages in CommandName, and PagerButtonClick reads them back. The export passes the current
 * filters on as numeric ids.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.Kucun
{
    /// <summary>
    /// 库存查询：当前用户管理的库房中各产品的库存，可按库房、产品查询，导出为Excel（Kucun_down.aspx）
    /// </summary>
    public partial class Kucun : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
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
            else if (!IsPostBack)
            {
                // Appending a comma to the user name means that user "ab" is not matched by a
                // warehouse list entry "abc,".
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang where (CHARINDEX(@kcuser,KcUsername) > 0)", "id", "Name", "@kcuser", Session["username"].ToString() + ",");
                // The product name box is read-only. Filtering uses only the id in CpId.
                CpName.Attributes.Add("readonly", "readonly");
                SearchData.Attributes["onclick"] = "javascript:return showwait();";
                btnFirst.Attributes["onclick"] = "javascript:return showwait();";
                btnPrev.Attributes["onclick"] = "javascript:return showwait();";
                btnNext.Attributes["onclick"] = "javascript:return showwait();";
                btnLast.Attributes["onclick"] = "javascript:return showwait();";
                Button1.Attributes["onclick"] = "javascript:return chkyema();";
                DataBindToGridview();
                List.QuanXianVis(GridView1, "ffff1", Session["perstr"].ToString());
                List.QuanXianVis(Button3, "ffff1", Session["perstr"].ToString());
            }
        }

        public void DataBindToGridview()
        {
            List<object> args = new List<object>();
            args.Add("@username"); args.Add(Session["username"].ToString());
            string where = " from qp_crm_KuFangLB as A inner join qp_crm_ChangPin as B on A.CpId = B.id inner join qp_crm_KuFang as C on A.CkId = C.id"
                + " where CHARINDEX(@username + ',', C.KcUsername) > 0";
            if (CkId.SelectedValue != "")
            {
                where += " and A.CkId=@ckid";
                args.Add("@ckid"); args.Add(KcData.Id(CkId.SelectedValue));
            }
            if (CpId.Text != "")
            {
                where += " and A.CpId=@cpid";
                args.Add("@cpid"); args.Add(KcData.Id(CpId.Text));
            }
            // Rows are ordered by warehouse and then by product.
            GridView1.DataSource = Data.Table("select A.*,B.Mingcheng as CpName,B.Danwei,C.Name as CkName" + where + " order by A.CkId asc,A.CpId asc", args.ToArray());
            GridView1.DataBind();
            // The count reuses the same where text and args without the ordering. A count query
            // always returns one row.
            CountsLabel.Text = Data.Row("select count(A.id) as n" + where, args.ToArray())["n"].ToString();
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // On page index 2 of 5, Prev gets "2" and Next gets "4". On the first page Prev stays
            // "1".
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
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
                // CommandName is a 1-based page, so 1 is subtracted. A non-numeric value makes
                // Convert throw, and the catch shows the alert.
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
            // Searching resets to the first page before the new filters are applied.
            GridView1.PageIndex = 0;
            DataBindToGridview();
        }

        /// <summary>
        /// 按当前条件导出（Kucun_down.aspx 中 0 表示不限）
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            // For example, warehouse 3 and no product gives CkId=3&CpId=0.
            Response.Redirect("Kucun_down.aspx?CkId=" + KcData.Id(CkId.SelectedValue) + "&CpId=" + KcData.Id(CpId.Text));
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Redirecting to the page itself starts a fresh GET, which clears the filters and
            // paging.
            Response.Redirect("Kucun.aspx");
        }
    }
}
