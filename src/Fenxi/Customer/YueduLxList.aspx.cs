/*
 * Builds an HTML table counting customers created per customer kind (qp_crm_DataFile rows with
 * type 3) and per month of the requested range, with a subtotal column and a red total row.
 * Page_Load turns the query string into a half-open month range and calls Figure once per kind and
 * month, and once per month without a kind for the total row. Every number links to a popup
 * customer list for the same scope. The markup accumulates in the mx label, and Button2 goes back
 * to the selection page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

namespace mivetia.Fenxi.Customer
{
    /// <summary>
    /// 客户创建数量种类/月度统计：YueduLx.aspx 以 SYear、SMonth、EYear、EMonth 传来的年月区间内，按种类逐月统计所监控人员的客户创建数（创建时间），按客户种类，
    /// 合计行为不分种类的数字；各数字打开 Customer_list_RyFx.aspx 的 Key=5（单种类单月）、6（单种类区间）、7（合计单月）、8（合计区间）。
    /// </summary>
    public partial class YueduLxList : System.Web.UI.Page
    {
        /// <summary>
        /// Database helper used by Page_Load and Figure; readers from it are closed here once read.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user the page cannot know which supervisor's staff to count, so it
            // alerts, redirects the parent window to the login page and ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Any exception, such as a missing query value or a month of 13, falls into the
                // empty catch; mx keeps only what was appended before the failure.
                try
                {
                    DateTime start = new DateTime(int.Parse(Request.QueryString["SYear"]), int.Parse(Request.QueryString["SMonth"]), 1);
                    // end is exclusive, the first day of the month after EMonth: SMonth=10 and
                    // EMonth=12 give three columns, October to December. An end month before the
                    // start month gives no month columns at all.
                    DateTime end = new DateTime(int.Parse(Request.QueryString["EYear"]), int.Parse(Request.QueryString["EMonth"]), 1).AddMonths(1);
                    // Derived from start and from end minus one month, so the range links repeat
                    // the normalized range shown in the table.
                    string range = "&SYear=" + start.Year + "&SMonth=" + start.Month + "&EYear=" + end.AddMonths(-1).Year + "&EMonth=" + end.AddMonths(-1).Month;
                    mx.Text = "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">"
                        + "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\" style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">种类</th>";
                    for (DateTime month = start; month < end; month = month.AddMonths(1))
                    {
                        mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + month.Year + "年" + month.Month + "月</th>";
                    }
                    mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";
                    // Kinds are listed by ascending id; the id is the value Figure filters
                    // ZhongLei on and the link passes as ZhongLei.
                    SqlDataReader rows = List.GetList("select id,name from qp_crm_DataFile where type=3 order by id asc");
                    while (rows.Read())
                    {
                        string row = rows["id"].ToString();
                        // HTML-encoded because the kind name goes straight into the label markup.
                        mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\">" + HttpUtility.HtmlEncode(rows["name"].ToString()) + "</td>";
                        decimal sum = 0;
                        for (DateTime month = start; month < end; month = month.AddMonths(1))
                        {
                            // One query per kind per month, plus one per month for the total row:
                            // 4 kinds over 6 months make 24 + 6 = 30 queries.
                            decimal counts = Figure(month, month.AddMonths(1), row);
                            sum += counts;
                            mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Customer_list_RyFx.aspx?tmp=\"+num+\"&ZhongLei=" + row + "&Key=5&Year=" + month.Year + "&Month=" + month.Month + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + counts + "</a></td>";
                        }
                        // sum is built from this row's cells, so the subtotal matches them; Key=6
                        // carries the full range instead of one month.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Customer_list_RyFx.aspx?tmp=\"+num+\"&ZhongLei=" + row + "&Key=6" + range + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + sum + "</b></a></td></tr>";
                    }
                    rows.Close();
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                    decimal all = 0;
                    for (DateTime month = start; month < end; month = month.AddMonths(1))
                    {
                        // With a null type the kind filter is dropped, so the total counts
                        // customers of any kind that has a qp_crm_DataFile row, including rows
                        // that are not type 3. It can therefore differ from the sum of the rows
                        // above.
                        decimal counts = Figure(month, month.AddMonths(1), null);
                        all += counts;
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Customer_list_RyFx.aspx?tmp=\"+num+\"&Key=7&Year=" + month.Year + "&Month=" + month.Month + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + counts + "</font></b></a></td>";
                    }
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Customer_list_RyFx.aspx?tmp=\"+num+\"&Key=8" + range + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + all + "</font></b></a></td></tr></table>";
                }
                catch
                {
                }
            }
        }

        // 所监控人员的客户创建数（创建时间），按客户种类，日期在 [from, to) 内；type 不为 null 时只算该种类的
        private decimal Figure(DateTime from, DateTime to, string type)
        {
            // Both inner joins drop customers whose JieDuan or ZhongLei has no qp_crm_DataFile
            // row, so such customers appear in no cell. The comma wrapping matches only whole
            // entries of the supervisor's RyUsername list: ,ab, is found in ,ab,cd, but ,a, is
            // not. When the supervisor has no qp_crm_JianKong row, the concatenation is NULL and
            // nothing is counted.
            string sql = "select count(A.id) from [qp_crm_Customer] as [A] inner join [qp_crm_DataFile] as [B] on [A].[JieDuan] = [B].id inner join [qp_crm_DataFile] as [C] on [A].[ZhongLei] = [C].id where A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername=@username)+',') > 0 and A.SetTimes >= @from and A.SetTimes < @to";
            if (type != null)
            {
                sql += " and A.ZhongLei = @type";
            }
            SqlDataReader dr = List.GetList(sql, "@username", Session["username"].ToString(), "@from", from, "@to", to, "@type", type);
            // COUNT always returns a number, so an empty month comes back as 0; the DBNull test
            // only guards the conversion.
            decimal figure = dr.Read() && dr[0] != DBNull.Value ? Convert.ToDecimal(dr[0]) : 0;
            dr.Close();
            return figure;
        }

        /// <summary>
        /// Goes back to YueduLx.aspx to choose another range; the current one is not passed back.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("YueduLx.aspx");
        }
    }
}
