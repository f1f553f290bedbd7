/*
 * Shows how many sales opportunities of the monitored customers fall in each month by expected
 * signing date. The results are stored as table rows in ViewState["showlb"] and chart entries in
 * ViewState["showjg"]. Page_Load asks Figure for the whole range first. Only when that is nonzero
 * does it query each month, compute the month's share of the whole and look up a chart color.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

namespace mivetia.Fenxi.Gengzong
{
    /// <summary>
    /// 预计签单月份统计：Jihui.aspx 以 SYear、SMonth、EYear、EMonth 传来的年月区间内逐月统计所监控人员客户的销售机会数（预计签单日期），
    /// 列出各月数字、比例和图表数据，详情打开 Jihui_list.aspx 的 Key=15。
    /// </summary>
    public partial class JiihuiQdList : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user, an alert reloads the parent window and the response ends.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Bad or missing query values, or an invalid month, throw into the empty catch.
                // The ViewState strings then keep whatever was appended before the throw.
                try
                {
                    DateTime start = new DateTime(int.Parse(Request.QueryString["SYear"]), int.Parse(Request.QueryString["SMonth"]), 1);
                    // First day of the month after EMonth, making the range half-open and EMonth
                    // included.
                    DateTime end = new DateTime(int.Parse(Request.QueryString["EYear"]), int.Parse(Request.QueryString["EMonth"]), 1).AddMonths(1);
                    // The months split [start, end) without overlap, so the monthly counts below
                    // add up to this value. That makes it the divisor for each share.
                    decimal all = Figure(start, end);
                    // The no-data branch also keeps the division below from ever running with a
                    // zero divisor.
                    if (all == 0)
                    {
                        ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                    }
                    else
                    {
                        // Bumped before use, so the first month reads color row 2, the second row
                        // 3, and so on. It advances even for zero months, so a month's color
                        // depends only on its position in the range.
                        int id = 1;
                        for (DateTime month = start; month < end; month = month.AddMonths(1))
                        {
                            decimal counts = Figure(month, month.AddMonths(1));
                            string name = month.Year + "年" + month.Month + "月";
                            id = id + 1;
                            // Zero months get no chart entry but still get a table row.
                            if (counts != 0)
                            {
                                SqlDataReader color = List.GetList("select color from qp_crm_Fenxi where id=@id", "@id", id);
                                if (color.Read())
                                {
                                    // ViewState["showjg"] starts null, and object + string
                                    // concatenation treats null as empty. A month whose color id
                                    // has no row gets no chart entry.
                                    ViewState["showjg"] = ViewState["showjg"] + "<set name='" + name + "(" + counts + ")' value='" + counts + "' color='" + color["color"] + "'/>";
                                }
                                color.Close();
                            }
                            // Rounds the share to two decimals before scaling. For 1 of 4: 0.25,
                            // then 25.00, and the bar image is 50.00 wide. Decimal.Round rounds
                            // halves to even, so 0.125 becomes 0.12.
                            decimal p = Decimal.Round(counts / all, 2) * 100;
                            ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + name + "</div></td><td class=\"newtd2\"><div align=\"center\">" + counts + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + p * 2 + "\" height=\"11\"/>" + p + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Jihui_list.aspx?tmp=\"+num+\"&Key=15&Year=" + month.Year + "&Month=" + month.Month + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                        }
                    }
                }
                catch
                {
                }
            }
        }

        // 所监控人员客户的销售机会数（预计签单日期），日期在 [from, to) 内
        private decimal Figure(DateTime from, DateTime to)
        {
            // The CHARINDEX test keeps customers whose Username is a whole entry in the RyUsername
            // list for the logged-in user, with IfDel=0 only. The inner join on Jieduan drops
            // opportunities without a matching qp_crm_DataFile row.
            string sql = "select count(A.id) from [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@username)+',') > 0 and A.QdRiqi >= @from and A.QdRiqi < @to";
            SqlDataReader dr = List.GetList(sql, "@username", Session["username"].ToString(), "@from", from, "@to", to);
            // COUNT returns 0 rather than NULL on no match; the DBNull test only matters for an
            // empty read.
            decimal figure = dr.Read() && dr[0] != DBNull.Value ? Convert.ToDecimal(dr[0]) : 0;
            dr.Close();
            return figure;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Jihui.aspx");
        }
    }
}
