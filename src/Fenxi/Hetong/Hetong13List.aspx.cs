/*
 * Builds a repayment-amount table into mx, with one row per selected employee, one column per
 * month and a subtotal column. The range comes from the query string and becomes a half-open month
 * interval. For each employee, Figure sums that employee's monitored-customer repayments month by
 * month, feeding both the row subtotal and a per-month array. That array is written out as the red
 * 合计 row at the end. The number of queries is employees × months.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

namespace mivetia.Fenxi.Hetong
{
    /// <summary>
    /// 回款人员/月度统计：Hetong13.aspx 以 UserId、SYear、SMonth、EYear、EMonth 传来的年月区间内，按姓名逐月统计所监控人员客户的合同回款金额（回款日期），
    /// 合计行为选中人员之和；各数字打开 HuiKuanJL.aspx 的 Key=2（单人单月）、3（单人区间）、4（合计单月）、5（合计区间）。
    /// </summary>
    public partial class Hetong13List : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session user ends the request after an alert that reloads the parent
            // window.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Any parsing or date error, or a reversed range, drops into the empty catch with
                // mx holding only the HTML built so far.
                try
                {
                    DateTime start = new DateTime(int.Parse(Request.QueryString["SYear"]), int.Parse(Request.QueryString["SMonth"]), 1);
                    // One month past EMonth, so the loops below include the selected end month.
                    DateTime end = new DateTime(int.Parse(Request.QueryString["EYear"]), int.Parse(Request.QueryString["EMonth"]), 1).AddMonths(1);
                    // Steps back from the exclusive end to the inclusive month for the Key=3 and
                    // Key=5 range links.
                    string range = "&SYear=" + start.Year + "&SMonth=" + start.Month + "&EYear=" + end.AddMonths(-1).Year + "&EMonth=" + end.AddMonths(-1).Month;
                    // UserId：选中人员的编号，以逗号分隔（末尾的 0 不对应任何人员）
                    string userId = Request.QueryString["UserId"];
                    // Number of months in the range, e.g. Oct to Jan of the next year: 1*12 + 2 −
                    // 10 = 4. The slots are indexed in loop order by i and m.
                    decimal[] totals = new decimal[(end.Year - start.Year) * 12 + end.Month - start.Month];
                    mx.Text = "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">"
                        + "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\" style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">姓名</th>";
                    for (DateTime month = start; month < end; month = month.AddMonths(1))
                    {
                        mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + month.Year + "年" + month.Month + "月</th>";
                    }
                    mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";
                    // The comma wrapping turns CHARINDEX into a whole-id test, so "2,20,0" matches
                    // ids 2 and 20 but not id 0's neighbours such as 200. Highest id comes first.
                    SqlDataReader rows = List.GetList("select username,realname from qp_crm_Username where CHARINDEX(','+convert(nvarchar(20),id)+',',','+@ids+',') > 0 order by id desc", "@ids", userId);
                    while (rows.Read())
                    {
                        // The login name feeds Figure and the per-person links; only realname is
                        // displayed, HTML-encoded.
                        string row = rows["username"].ToString();
                        mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\">" + HttpUtility.HtmlEncode(rows["realname"].ToString()) + "</td>";
                        decimal sum = 0;
                        int i = 0;
                        for (DateTime month = start; month < end; month = month.AddMonths(1), i++)
                        {
                            // Each column sums its own [month, next month) span, so no repayment
                            // is counted twice.
                            decimal counts = Figure(month, month.AddMonths(1), row);
                            // Adding the same value to both accumulators makes the final corner
                            // cell agree with both the 合计 row and the 小计 column.
                            totals[i] += counts;
                            sum += counts;
                            // A random tmp makes each popup URL unique; loc_x and loc_y centre the
                            // window.
                            mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJL.aspx?tmp=\"+num+\"&username=" + HttpUtility.UrlEncode(row) + "&Key=2&Year=" + month.Year + "&Month=" + month.Month + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + counts + "</a></td>";
                        }
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJL.aspx?tmp=\"+num+\"&username=" + HttpUtility.UrlEncode(row) + "&Key=3" + range + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + sum + "</b></a></td></tr>";
                    }
                    // Closed after the last employee's per-month queries have run.
                    rows.Close();
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                    decimal all = 0;
                    int m = 0;
                    // Same month order as the header, so totals[m] sits under its own column.
                    for (DateTime month = start; month < end; month = month.AddMonths(1), m++)
                    {
                        decimal counts = totals[m];
                        all += counts;
                        // Total-row links pass the comma list UserId, not one username, so the
                        // detail page uses the whole selection.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJL.aspx?tmp=\"+num+\"&UserId=" + HttpUtility.UrlEncode(userId) + "&Key=4&Year=" + month.Year + "&Month=" + month.Month + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + counts + "</font></b></a></td>";
                    }
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJL.aspx?tmp=\"+num+\"&UserId=" + HttpUtility.UrlEncode(userId) + "&Key=5" + range + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + all + "</font></b></a></td></tr></table>";
                }
                catch
                {
                }
            }
        }

        // 所监控人员客户的合同回款金额（回款日期），日期在 [from, to) 内；只算员工 username 的
        private decimal Figure(DateTime from, DateTime to, string username)
        {
            // Joins repayment to contract to customer. The logged-in user's RyUsername list and
            // IfDel=0 limit the customers, and C.username pins the row to one employee.
            string sql = "select sum(A.Jine) from [qp_crm_HuiKuanJL] as [A] inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@username)+',') > 0 and A.HuikuanRq >= @from and A.HuikuanRq < @to and C.username = @user";
            SqlDataReader dr = List.GetList(sql, "@username", Session["username"].ToString(), "@from", from, "@to", to, "@user", username);
            // No matching repayment makes SUM NULL, which becomes 0.
            decimal figure = dr.Read() && dr[0] != DBNull.Value ? Convert.ToDecimal(dr[0]) : 0;
            // Closing here leaves no reader from this call open.
            dr.Close();
            return figure;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the range form without the current range.
            Response.Redirect("Hetong13.aspx");
        }
    }
}
