/*
 * Builds an HTML table in the mx label that counts qp_crm_JiaoWang records per selected user per
 * month. Users come from the comma-separated UserId query value. The months are the
 * qp_crm_FenxiMonth rows whose ids lie between the rows for SYear/SMonth and EYear/EMonth. Each
 * count covers non-deleted customers owned by that user and visible to the logged-in supervisor.
 * Nested reader loops build the header, one row per user with a subtotal, a totals row and a grand
 * total, running the same count query each time. The cells link to JiaoWang_list.aspx with Key 1
 * for a user-month cell, 2 for a user subtotal, 3 for a month total and 4 for the grand total.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
namespace mivetia.Fenxi.Gengzong
{
    public class JiaoWangRyList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label mx;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '../main_d.aspx'</script>");
                Response.End();
             
            }
            else
            {
                if (!IsPostBack)
                {
                    string sqlstr = "";
                    // IdList reduces UserId to digits and commas, so "3, 5x" becomes "3,5". A
                    // missing or empty value leaves "in ()", which is not valid T-SQL.
                    string userid = "select username  from qp_crm_Username where id in (" + IdList(Request.QueryString["UserId"]) + ")";
                    SqlDataReader sdruser = List.GetList(userid);
                    while (sdruser.Read())
                    {
                        sqlstr = sqlstr + "'" + sdruser["username"] + "',";
                    }
                    sdruser.Close();
                    // The closing '0' keeps the quoted list well formed when no user matched: it
                    // gives "'a','b','0'", or just "'0'".
                    sqlstr = sqlstr + "'0'";
                    mx.Text = "";
                    mx.Text += "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">";
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"" +
                    "style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">姓名</th>";
                    // The month range runs from the start month's id to the end month's id
                    // inclusive, so it relies on ids rising in calendar order. If either month has
                    // no row, the subquery yields NULL and no month columns appear.
                    string selectmonth = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["EYear"]) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["SYear"]) + "')   order by id asc";
                    SqlDataReader sdrmonth = List.GetList(selectmonth);
                    while (sdrmonth.Read())
                    {
                        mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + sdrmonth["ProYear"].ToString() + "年" + sdrmonth["ProMonth"].ToString() + "月</th>";
                    }
                    sdrmonth.Close();
                    // The last column holds each user's total across the months.
                    mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";
                    // Users are listed by descending id, and the totals rows below re-read them in
                    // the same order.
                    string selectname = "select username,realname from qp_crm_Username where id in (" + IdList(Request.QueryString["UserId"]) + ") order by id desc";
                    SqlDataReader sdrname = List.GetList(selectname);
                    while (sdrname.Read())
                    {
                        mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\">" + HttpUtility.HtmlEncode(sdrname["realname"].ToString()) + "</td>";
                        // jishu adds up this user's counts across the month columns.
                        decimal jishu = 0;
                        // The month range is read again for every user, so each user row has one
                        // cell per header column.
                        string mysqlcx = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["EYear"]) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["SYear"]) + "')   order by id asc";
                        SqlDataReader sdrcx = List.GetList(mysqlcx);
                        while (sdrcx.Read())
                        {
                            // Counts follow-up records whose customer is not deleted, is owned by
                            // this user, appears in the supervisor's RyUsername list, and has a
                            // Shijian in this row's year and month.
                            string mysql = "select count(A.id) from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and  Year(Shijian)='" + sdrcx["ProYear"] + "' and  Month(Shijian)='" + sdrcx["ProMonth"] + "' and C.username='" + SqlText(sdrname["username"]) + "'";

                            string num = "" + List.GetCount(mysql) + "";
                            // tmp carries a random number so each popup URL differs. The window is
                            // centred by subtracting its 877 by 600 size from the available screen
                            // size and halving the result.
                            mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"JiaoWang_list.aspx?tmp=\"+num+\"&username=" + UrlParam(sdrname["username"]) + "&Key=1&Year=" + sdrcx["ProYear"] + "&Month=" + sdrcx["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + num + "</a></td>";
                            // The count text is parsed back to a decimal; Math.Round leaves a
                            // whole-number count unchanged.
                            string rr = "" + Math.Round(decimal.Parse(num)) + "";
                            jishu += decimal.Parse(rr);

                        }
                        sdrcx.Close();
                        // The bold number in this Key=2 link is the row subtotal, and the link
                        // carries the full month range for one user.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"JiaoWang_list.aspx?tmp=\"+num+\"&username=" + UrlParam(sdrname["username"]) + "&Key=2&SYear=" + UrlParam(Request.QueryString["SYear"].ToString()) + "&SMonth=" + UrlParam(Request.QueryString["SMonth"].ToString()) + "&EYear=" + UrlParam(Request.QueryString["EYear"].ToString()) + "&EMonth=" + UrlParam(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + jishu + "</b></a></td>";
                    }
                    sdrname.Close();
                    // The totals row swaps the loop order: months are outside and users inside, so
                    // each cell sums one column.
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                    string xiaoji = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["EYear"]) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["SYear"]) + "')   order by id asc";
                    SqlDataReader sdrxiaoji = List.GetList(xiaoji);
                    while (sdrxiaoji.Read())
                    {
                        // Here jishu is the total for one month, summed over all selected users.
                        decimal jishu = 0;
                        string selectname2 = "select username,realname from qp_crm_Username where id in (" + IdList(Request.QueryString["UserId"]) + ") order by id desc";
                        SqlDataReader sdrname2 = List.GetList(selectname2);
                        while (sdrname2.Read())
                        {
                            // This is the same count query as in the user rows, so each month
                            // total equals the sum of the cells above it.
                            string mysql = "select count(A.id) from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and Year(Shijian)='" + sdrxiaoji["ProYear"] + "' and  Month(Shijian)='" + sdrxiaoji["ProMonth"] + "' and C.username='" + SqlText(sdrname2["username"]) + "'";
                            string num = "" + List.GetCount(mysql) + "";
                            string x = "" + num + "";
                            jishu += decimal.Parse(x);
                        }
                        sdrname2.Close();
                        // The Key=3 link passes the filtered-free UserId value and a single month.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"JiaoWang_list.aspx?tmp=\"+num+\"&UserId=" + UrlParam(Request.QueryString["UserId"].ToString()) + "&&Key=3&Year=" + sdrxiaoji["ProYear"] + "&Month=" + sdrxiaoji["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + jishu + "</font></b></a></td>";
                    }
                    sdrxiaoji.Close();


                    // rsJishu is the grand total. It is computed by running every user-month count
                    // a third time rather than by adding up the sums above.
                    decimal rsJishu = 0;
                    string rsxiaoji = "select username,realname from qp_crm_Username where id in (" + IdList(Request.QueryString["UserId"]) + ") order by id desc";
                    SqlDataReader rssdrxiaoji = List.GetList(rsxiaoji);
                    while (rssdrxiaoji.Read())
                    {

                        string rsmysqlcx = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["EYear"]) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["SYear"]) + "')   order by id asc";
                        SqlDataReader rssdrcx = List.GetList(rsmysqlcx);
                        while (rssdrcx.Read())
                        {
                            string rsmysql = "select count(A.id) from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and Year(Shijian)='" + rssdrcx["ProYear"] + "' and  Month(Shijian)='" + rssdrcx["ProMonth"] + "' and C.username='" + SqlText(rssdrxiaoji["username"]) + "'";
                            string rsnum = "" + List.GetCount(rsmysql) + "";
                            string rrnum = "" + Math.Round(decimal.Parse(rsnum)) + "";
                            rsJishu += decimal.Parse(rrnum);

                        }
                        rssdrcx.Close();
                    }
                    rssdrxiaoji.Close();
                    // The Key=4 link carries both the user list and the month range, and the
                    // closing tr ends the totals row.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"JiaoWang_list.aspx?tmp=\"+num+\"&Key=4&UserId=" + UrlParam(Request.QueryString["UserId"].ToString()) + "&SYear=" + UrlParam(Request.QueryString["SYear"].ToString()) + "&SMonth=" + UrlParam(Request.QueryString["SMonth"].ToString()) + "&EYear=" + UrlParam(Request.QueryString["EYear"].ToString()) + "&EMonth=" + UrlParam(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + rsJishu + "</font></b></a></td></tr>";
                    mx.Text += "</table>";
                 }
            }
        }

        /// <summary>
        /// Doubles single quotes so values fit inside quoted T-SQL literals. A null becomes empty,
        /// so a missing month parameter matches no qp_crm_FenxiMonth row.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// URL-encodes the value first, then HTML-attribute-encodes it, because it lands in a URL
        /// inside a quoted onclick attribute. For example, "a b&amp;c" becomes "a+b%26c".
        /// </summary>
        private static string UrlParam(object value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(value == null ? "" : value.ToString()));
        }

        /// <summary>
        /// Keeps only digits and commas so the value can go unquoted into an IN list. For example,
        /// "12,x7; 9" becomes "12,79", and null becomes "".
        /// </summary>
        private static string IdList(string value)
        {
            if (value == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        //返回
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("JiaoWangRy.aspx");
        }
    }
}
