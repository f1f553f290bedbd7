/*
 * Shows how many contracts fall in each month of a chosen range, counting only customers watched
 * by the logged-in user, as chart entries and table rows. Page_Load first counts every matching
 * contract in the whole range. If that total is zero it stores a single no-data row. Otherwise it
 * walks the qp_crm_FenxiMonth rows between the start and end month and runs one count per month.
 * Each month adds a chart set element to ViewState showjg, but only when its count is nonzero, and
 * always adds a table row with a percentage bar to ViewState showlb.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ixvetro.Public;

namespace mivetia.Fenxi.Hetong
{
    public class Hetong4List : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button Button2;

        private Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no username in Session, the response writes a script that alerts and sends the
            // parent window to /main_d.aspx, and Response.End stops the rest of the page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {

                // Any exception in this block, such as a missing query-string value or an end
                // month that does not parse, is caught and ignored, and rows already appended to
                // ViewState stay as they are.
                try
                {
                    // The start of the range is day 1 of the start month, built as text from SYear
                    // and SMonth.
                    this.ViewState["Starttime"] = ""+List.GetFormatStr(Request.QueryString["SYear"].ToString())+"-"+List.GetFormatStr(Request.QueryString["SMonth"].ToString())+"-01";

                    // The end of the range is the last day of the end month: day 1 of EMonth, plus
                    // one month, minus one day. An end month of 2 in a non-leap year gives day 28.
                    // The DateTime is turned into text in the server culture, including a midnight
                    // time.
                    this.ViewState["Endtime"] =""+DateTime.Parse(""+Request.QueryString["EYear"].ToString()+"-"+Request.QueryString["EMonth"].ToString()+"-01").AddMonths(1).AddDays(-1)+"";

                    // Counts contracts where neither the contract nor its customer is deleted and
                    // the customer Username appears in the comma-separated RyUsername of the
                    // session user's qp_crm_JianKong row. Commas wrapped around both sides make b
                    // match in a,b but not in ab. The datediff terms also take rows on the start
                    // or end day whose time is past the midnight bound.
                    string sql = "select count(A.id) from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"')+',') > 0 and A.IfDel=0  and ((QyShijian between '" + ViewState["Starttime"] + "'and  '" + ViewState["Endtime"] + "') or datediff(dd,QyShijian,'" + ViewState["Starttime"] + "')=0 or datediff(dd,QyShijian,'" + ViewState["Endtime"] + "')=0)";

                    string listcount = "" + List.GetCount(sql) + "";

                    // A zero total skips the month loop, which also keeps the later division by
                    // listcount away from zero.
                    if (listcount == "0")
                    {
                        this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";

                    }
                    else
                    {
                        // Months are chosen by id, from the start month row's id up to the end
                        // month row's id, so the range follows the table's id order.
                        string MonthSql = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='"+List.GetFormatStr(Request.QueryString["EMonth"].ToString())+"' and ProYear='"+List.GetFormatStr(Request.QueryString["EYear"].ToString())+"')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='"+List.GetFormatStr(Request.QueryString["SMonth"].ToString())+"' and ProYear='"+List.GetFormatStr(Request.QueryString["SYear"].ToString())+"')   order by id asc";
                    // r is increased once per month before it is used, so the first month reads
                    // colour row id 2 and the second reads id 3, whether or not a month has data.
                    int r = 1;
                    SqlDataReader MonthList = List.GetList(MonthSql);
                    while (MonthList.Read())
                    {
                        // Uses the same filter as the total, narrowed to the year and month of
                        // QyShijian.
                        string sql1 = "select count(A.id) from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"')+',') > 0 and A.IfDel=0 and Year(QyShijian)='"+MonthList["ProYear"]+"' and  Month(QyShijian)='"+MonthList["ProMonth"]+"' ";

                        string listcount1 = "" + List.GetCount(sql1) + "";
                        r++;
                        // A month with no contracts adds no chart element but still gets a table
                        // row below.
                        if (listcount1 != "0")
                        {
                            string sql2 = "select  * from qp_crm_Fenxi  where id='" + r + "' order by id asc";

                            SqlDataReader sr2 = List.GetList(sql2);
                            if (sr2.Read())
                            {

                                this.ViewState["showjg"] += "<set name='" + MonthList["ProYear"].ToString() + "年" + MonthList["ProMonth"].ToString() + "月(" + listcount1 + ")' value='" + listcount1 + "' color='" + sr2["color"].ToString() + "'/>";

                            }
                            sr2.Close();
                        }

                        // This is the month's share of the range total, rounded to two decimals
                        // and then scaled. For example, 1 of 3 gives 0.33 and so 33.00, shown as
                        // 33.00% with a bar 66.00 pixels wide.
                        decimal bfb = Decimal.Round(decimal.Parse(listcount1) / decimal.Parse(listcount), 2) * 100;
                        // The details link opens HetongList.aspx with Key=7 and this month's year
                        // and month, in an 877 by 600 window centred on the screen. The random tmp
                        // value makes each click's URL differ.
                        this.ViewState["showlb"] += "<tr><td class=\"newtd2\"><div align=\"center\">" + MonthList["ProYear"].ToString() + "年" + MonthList["ProMonth"].ToString() + "月</div></td><td class=\"newtd2\"><div align=\"center\">" + listcount1 + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bfb * 2 + "\" height=\"11\"/>" + bfb + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&Key=7&Year="+MonthList["ProYear"]+"&Month="+MonthList["ProMonth"]+"\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                    }
                    MonthList.Close();
                    }

                }
                catch
                {

                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Hetong4.aspx");
        }
    }
}
