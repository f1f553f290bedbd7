/*
 * Shows monthly sums of qp_crm_CaiGou.Jine over the month range given by SYear, SMonth, EYear and
 * EMonth in the query string. It covers only records of users in the session user's
 * qp_crm_JianKong list and not flagged IfDel. On a first, non-postback load it turns the range
 * into a start and end day, totals Jine over that span into ViewState["countalls"], and, unless
 * that reads "0.00", walks the qp_crm_FenxiMonth rows from the start month's id to the end month's
 * id. Each month adds a table row with its share of the total to ViewState["showlb"], and each
 * non-empty month adds a coloured set element to ViewState["showjg"]. Button2 goes back to
 * Caigou4.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou4List : System.Web.UI.Page
    {
        Db List = new Db();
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
                    // A missing query-string value (ToString on null) or a non-numeric one
                    // (CheckNumber) throws inside this try, and the empty catch leaves the page
                    // with no rows.
                    try
                    {

                        // The start is the first day of the start month, built from the text as
                        // given: SMonth=3 gives "<year>-3-01", and "03" stays "03".
                        ViewState["Starttime"] = "" + CheckNumber(Request.QueryString["SYear"].ToString()) + "-" + CheckNumber(Request.QueryString["SMonth"].ToString()) + "-01";
                        ViewState["Endtime"] = "" + CheckNumber(Request.QueryString["EYear"].ToString()) + "-" + CheckNumber(Request.QueryString["EMonth"].ToString()) + "-01";
                        // Jumping to the first of the next month and stepping back one day gives
                        // the last day of the end month, so EMonth=2 ends on the 28th or 29th. The
                        // stored text is DateTime.ToString in the server's current culture, with a
                        // midnight time, and that text goes into the SQL.
                        ViewState["Endtime"] = "" + DateTime.Parse(ViewState["Endtime"].ToString()).AddMonths(1).AddDays(-1) + "";

                        // Endtime has a midnight time, so BETWEEN alone would skip records later
                        // on the last day. The datediff(dd, …)=0 tests add any record falling on
                        // the same calendar day as either bound.
                        string sqls = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0   and ((Riqi between '" + ViewState["Starttime"] + "'and  '" + ViewState["Endtime"] + "') or datediff(dd,Riqi,'" + ViewState["Starttime"] + "')=0 or datediff(dd,Riqi,'" + ViewState["Endtime"] + "')=0)";
                        SqlDataReader drs = List.GetList(sqls);
                        if (drs.Read())
                        {
                            // SUM over no matching rows returns NULL, which reads as an empty
                            // string here, so it is treated as a zero total.
                            if (drs["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                // {0:N} adds group separators and two decimals, e.g. 12345.6
                                // becomes "12,345.60" under an en-US culture. That text is parsed
                                // back in the share calculation below.
                                ViewState["countalls"] = string.Format("{0:N}", drs["AllShuliang"]);
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";
                        }
                        drs.Close();
                        // The test is on the formatted text, so only a total that formats to
                        // exactly "0.00" counts as no data.
                        if (ViewState["countalls"].ToString() == "0.00")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // The two subqueries map the end and start months to qp_crm_FenxiMonth
                            // ids, and the rows between them, in id order, are the months listed,
                            // so ids must rise with calendar month. If either month has no row the
                            // bound is NULL and no months are listed.
                            string sql = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + CheckNumber(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + CheckNumber(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + CheckNumber(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + CheckNumber(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                            int q = 1;
                            SqlDataReader dr = List.GetList(sql);
                            while (dr.Read())
                            {
                                // Unlike the overall total, this per-month sum matches on
                                // Year(Riqi) and Month(Riqi), so it covers the whole calendar
                                // month.
                                string sqlss = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0   and Year(Riqi)='" + dr["ProYear"] + "' and  Month(Riqi)='" + dr["ProMonth"] + "' ";
                                SqlDataReader drss = List.GetList(sqlss);
                                if (drss.Read())
                                {
                                    if (drss["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = "" + drss["AllShuliang"].ToString() + "";
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                drss.Close();
                                // q is incremented before the lookup, so the first listed month
                                // takes its colour from qp_crm_Fenxi id 2 and the second from id
                                // 3, whether or not earlier months were empty.
                                q = q + 1;
                                // A month whose sum was NULL is stored as "0" above, so it still
                                // gets a table row but no chart element.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string sqljg = "select  * from qp_crm_Fenxi  where id='" + q + "' order by id asc";
                                    SqlDataReader drjg = List.GetList(sqljg);
                                    if (drjg.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr["ProYear"].ToString() + "年" + dr["ProMonth"].ToString() + "月(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + drjg["color"].ToString() + "'/>";
                                    }
                                    drjg.Close();
                                }
                                // The month sum is divided by the range total, rounded to two
                                // places, then multiplied by 100: 250 of a total of "1,000.00"
                                // gives 0.25 and shows "25.00%". countalls is non-zero here
                                // because the "0.00" case took the other branch.
                                decimal ckijc1 = decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;
                                // The details link opens Caigoulist.aspx with Key=4 plus this
                                // row's ProYear and ProMonth.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["ProYear"].ToString() + "年" + dr["ProMonth"].ToString() + "月</div></td>" +
                                                             "<td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"].ToString() + "</div></td> " +
                                                             "<td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + ckijc1 + " * 2\" height=\"11\"/>" + ckijc1 + "%</td>" +
                                                             "<td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Caigoulist.aspx?tmp=\"+num+\"&Key=4&Year=" + dr["ProYear"] + "&Month=" + dr["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            dr.Close();

                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// 只允许数字进入查询语句
        /// </summary>
        private static string CheckNumber(string value)
        {
            // Parsing only validates. A non-integer value throws FormatException and an
            // out-of-range one throws OverflowException, and the original text, not the parsed
            // number, is returned.
            int.Parse(value);
            return value;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Caigou4.aspx");
        }
    }
}
