/*
 * Shows one stock-out order, checks each of its lines against the stock of the order's warehouse,
 * and lets a keeper of that warehouse carry it out. On the first request, Page_Load fills the
 * header fields and saves the warehouse id in view state. It also builds a shortage flag string in
 * Kufangmc. The grid is rebound on every request, and GridView1_RowDataBound shows the current
 * stock and the stock left after the issue for each line. Button1_Click refuses to submit while
 * the flag is set. Otherwise it lowers stock for each line, writes a log entry per line and marks
 * the order as issued.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace mivetia.KCGL.ChuKu
{
    public partial class ChuKu_zhixing : System.Web.UI.Page
    {
        /// <summary>
        /// Shared helper used by every handler here for reads, updates, name lookups and the stock
        /// log entries written through Insertlsz.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // A missing session user ends the response after a script that alerts and sends the
            // parent frame to the main page, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {

                    // The order is found only if the current user is one of its warehouse's
                    // keepers: KcUsername holds names each followed by a comma, so for user wang
                    // and KcUsername "li,wang," the text "wang," is found and CHARINDEX returns 5.
                    string str = "select A.* from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where (CHARINDEX('" + List.GetFormatStr(Session["username"].ToString()) + ",',B.KcUsername) > 0) and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader drr = List.GetList(str);
                    if (drr != null && drr.Read())
                    {
                        Realname.Text = drr["Realname"].ToString();
                        Username.Text = drr["Username"].ToString();
                        Biaoti.Text = drr["Biaoti"].ToString();
                        ViewState["CkId"] = drr["CkId"].ToString();
                        Riqi.Text = DateTime.Parse(drr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", drr["CkId"].ToString());
                        // The grid's row handler and the line check below read this warehouse id
                        // from view state, because it is set only on the first request and must
                        // still be there on postbacks.
                        ViewState["CkCkId"] = drr["CkId"].ToString();
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", drr["HtDd"].ToString());
                        Beizhu.Text = drr["Beizhu"].ToString();
                        // Status codes 1, 2 and 3 are replaced by their display labels.
                        // Button1_Click later accepts only status 1 and sets status 2.
                        Zhuangtai.Text = drr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已出库").Replace("3", "已撤消");
                    }
                    if (drr != null)
                    {
                        drr.Close();
                    }

                    //绑定列表
                    Kufangmc.Text = "";
                    string sqla;
                    sqla = "select CpId,Shuliang from qp_crm_ChuKuMx where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader drra = List.GetList(sqla);
                    string strkc;
                    while (drra.Read())
                    {
                        strkc = "select Shuliang from qp_crm_KuFangLB  where CkId='" + this.ViewState["CkCkId"] + "' and  CpId='" + drra["CpId"] + "'";
                        SqlDataReader drrkc = List.GetList(strkc);
                        if (drrkc.Read())
                        {
                            decimal sl;
                            // Stock left after this line. For example, 10 in stock minus 12
                            // ordered gives -2, so the line is counted as short. 10 minus 4 gives
                            // 6, which adds nothing.
                            sl = decimal.Parse(drrkc["Shuliang"].ToString()) - decimal.Parse(drra["Shuliang"].ToString());
                            if (sl < 0)
                            {
                                Kufangmc.Text = Kufangmc.Text + "1";
                            }
                            else
                            {
                                Kufangmc.Text = Kufangmc.Text + "";
                            }
                        }
                        else
                        {
                            // A product with no stock row in this warehouse also counts as short.
                            Kufangmc.Text = Kufangmc.Text + "1";
                        }
                        drrkc.Close();
                    }
                    drra.Close();
                }
                // Rebound on postbacks too, so the stock columns reflect the database at each
                // request.
                DataBindToGridview("order by id desc");

            }
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Lines of the order named by the id query value, joined to product names. A line
            // whose product row is missing is left out by the inner join.
            string sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.DataRow:
                case DataControlRowType.Header:
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                    break;
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label Lid = (Label)e.Row.FindControl("Lid");
                Label Lkc = (Label)e.Row.FindControl("Label1");
                Label lkcs = (Label)e.Row.FindControl("Label2");

                string strkc;
                // Lid holds the line's product id. This lookup runs once per row against the
                // warehouse id kept in view state.
                strkc = "select Shuliang from qp_crm_KuFangLB  where CkId='" + this.ViewState["CkCkId"] + "' and  CpId='" + Lid.Text + "' ";
                SqlDataReader dr = List.GetList(strkc);
                if (dr != null && dr.Read())
                {
                    Lkc.Text = "" + dr["Shuliang"].ToString() + "";
                }
                else
                {
                    // No stock row is shown as 0 so that the subtraction below still parses.
                    Lkc.Text = "0";
                }
                if (dr != null)
                {
                    dr.Close();
                }

                decimal sl;
                // Subtracts the second cell's text from the stock. For example, stock 10 and a
                // cell value of 4 show 6 in Label2, and a cell value of 12 shows -2.
                sl = decimal.Parse(Lkc.Text) - decimal.Parse(e.Row.Cells[1].Text);
                lkcs.Text = "" + sl.ToString() + "";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Any flag set on load blocks the whole submission. No stock is changed in that case.
            if (Kufangmc.Text.Trim() != "")
            {
                Response.Write("<script language=javascript>alert('出库明细中存在小于仓库库存的产品，提交失败！');</script>");
            }
            else
            {
                // Checks access and the status again at submit time: the order must still have
                // status 1 and belong to one of the user's warehouses. An order that was already
                // issued or is no longer visible gets the failure alert.
                string sql = "select A.CkId from [qp_crm_ChuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',B.KcUsername) > 0) and A.Zhuangtai='1' and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(sql);
                if (dr != null && dr.Read())
                {
                    //更新库存

                    string sqla;
                    sqla = "select CpId,ShuLiang from qp_crm_ChuKuMx where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader drr = List.GetList(sqla);

                    string str;
                    while (drr.Read())
                    {
                        // Each line lowers its product's stock by the line quantity in the order's
                        // warehouse. A log entry is written with the quantity in the outgoing
                        // position.
                        str = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + drr["ShuLiang"].ToString() + "  where CkId='" + dr["CkId"].ToString() + "' and CpId='" + drr["CpId"].ToString() + "'";
                        List.ExeSql(str);
                        List.Insertlsz("3", dr["CkId"].ToString(), drr["CpId"].ToString(), "0", drr["ShuLiang"].ToString(), "/KCGL/ChuKu/ChuKu_lsz.aspx", Request.QueryString["id"].ToString());
                    }
                    drr.Close();
                }
                else
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    Response.Write("<script language=javascript>alert('提交失败！');</script>");
                    return;
                }
                if (dr != null)
                {
                    dr.Close();
                }

                //更新订单项
                string stra;
                // The status is set only after every line's stock update. int.Parse throws if the
                // id query value is not numeric.
                stra = "Update qp_crm_ChuKu  Set  Zhuangtai='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(stra);

                // Returns to the list, keeping the Zhuangtai filter from the query string, which
                // must be present.
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChuKu.aspx?Zhuangtai=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Zhuangtai"].ToString())) + "'</script>");
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            // Goes back to the list with the same Zhuangtai filter without changing anything.
            Response.Redirect("ChuKu.aspx?Zhuangtai=" + Request.QueryString["Zhuangtai"].ToString() + "");
        }
    }
}
