/*
 * Lists outbound records for contracts in the warehouses the user manages, filtered by title,
 * warehouse, status and date range, with a 执行 link on status-1 rows. A Zhuangtai query value
 * preselects the status filter and the highlighted tab. It is also carried into the execute links
 * and the reset redirect. DataBindToGridview joins warehouse, contract and customer, leaves out
 * customers with IfDel set, and fills the count and pager state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.ChuKu
{
    /// <summary>
    /// 库管的销售出库单列表（合同的出库单，库房由当前用户管理），等待库管确认的可执行（ChuKu_zhixing.aspx）
    /// </summary>
    public partial class ChuKu : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        KcData Data = null;

        /// <summary>
        /// 查询条件（语句与参数）
        /// </summary>
        private string CreateMidSql(List<object> args)
        {
            // The title matches anywhere through like with % on both ends; because it is a
            // parameter value, % or _ typed by the user still act as wildcards.
            string tmpstr = string.Empty;
            if (Biaoti.Text != "")
            {
                tmpstr += " and A.Biaoti like @biaoti";
                args.Add("@biaoti"); args.Add("%" + Biaoti.Text + "%");
            }
            if (CkId.SelectedValue != "")
            {
                tmpstr += " and A.CkId = @ckid";
                args.Add("@ckid"); args.Add(KcData.Id(CkId.SelectedValue));
            }
            if (Zhuangtai.SelectedValue != "")
            {
                tmpstr += " and A.Zhuangtai = @zhuangtai";
                // The status value is converted through KcData.Id before it becomes a parameter.
                args.Add("@zhuangtai"); args.Add(KcData.Id(Zhuangtai.SelectedValue));
            }
            DateTime start, end;
            if (DateTime.TryParse(Starttime.Text, out start) && DateTime.TryParse(Endtime.Text, out end))
            {
                tmpstr += " and A.Riqi >= @start and A.Riqi < @end";
                args.Add("@start"); args.Add(start.Date);
                args.Add("@end"); args.Add(end.Date.AddDays(1));
            }
            return tmpstr;
        }

        private string ZhuangtaiQuery()
        {
            // A missing query value becomes an empty string, so callers never get null.
            return Request.QueryString["Zhuangtai"] ?? "";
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
            else if (!Page.IsPostBack)
            {
                string zt = ZhuangtaiQuery();
                // Only 1, 2 and 3 are kept; any other value means all statuses.
                if (zt != "1" && zt != "2" && zt != "3")
                    zt = "";
                Zhuangtai.SelectedValue = zt;
                for (int i = 1; i <= 4; i++)
                    ViewState["linkcss" + i] = (zt == "" ? 1 : int.Parse(zt) + 1) == i ? "btn4on" : "btn4off";

                // Here the user name is wrapped in commas on both sides before it is searched for
                // in KcUsername.
                list.Bind_DropDownList_kong(CkId, "select * from qp_crm_KuFang where (CHARINDEX(@kcuser,KcUsername) > 0)", "id", "Name", "@kcuser", "," + Convert.ToString(Session["username"]) + ",");
                BindAttribute();
                DataBindToGridview();
                List.QuanXianVis(GridView1, "ffff3", Session["perstr"].ToString());
            }
        }

        public void BindAttribute()
        {
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }

        public void DataBindToGridview()
        {
            List<object> args = new List<object>();
            args.Add("@username"); args.Add(Session["username"].ToString());
            string where = " from qp_crm_ChuKu as A inner join qp_crm_KuFang as B on A.CkId = B.id"
                + " inner join qp_crm_HeTong as D on A.HtDd = D.id"
                + " inner join qp_crm_Customer as C on D.KhId = C.id"
                + " where C.IfDel=0 and CHARINDEX(@username + ',', B.KcUsername) > 0" + CreateMidSql(args);
            GridView1.DataSource = Data.Table("select A.*,D.Zhuti as HtName,C.Name as KhName,B.Name as CkName" + where + " order by A.id desc", args.ToArray());
            GridView1.DataBind();
            // The count uses the same clause and arguments as the rows, so it matches the active
            // filters rather than one page.
            CountsLabel.Text = Data.Row("select count(A.id) as n" + where, args.ToArray())["n"].ToString();
            AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
            CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
            btnFirst.CommandName = "1";
            // Same one-based scheme as the other lists: on index 2 of 5, Prev gets "2" and Next
            // gets "4".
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
                Label Lzt = (Label)e.Row.FindControl("Lzt");
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label zhixing = (Label)e.Row.FindControl("Label1");
                // The link carries the URL-encoded status query value along with the record id.
                zhixing.Text = Lzt.Text == "1" ? "<a href='ChuKu_zhixing.aspx?id=" + Lid.Text + "&Zhuangtai=" + HttpUtility.UrlEncode(ZhuangtaiQuery()) + "'>执行</a>" : "";
            }
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            try
            {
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
            // A page outside 1..PageCount only alerts, and the grid is still rebound on the
            // current page.
            if (!int.TryParse(GoPage.Text.Trim(), out page) || page < 1 || page > GridView1.PageCount)
            {
                Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
            }
            else
            {
                GridView1.PageIndex = page - 1;
            }
            DataBindToGridview();
        }

        protected void SearchData_Click(object sender, EventArgs e)
        {
            // The index resets so the new filter result is shown from its first page.
            GridView1.PageIndex = 0;
            DataBindToGridview();
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // A fresh request for the same status view, so all other filters return to their empty
            // defaults.
            Response.Redirect("ChuKu.aspx?Zhuangtai=" + HttpUtility.UrlEncode(ZhuangtaiQuery()));
        }
    }
}
