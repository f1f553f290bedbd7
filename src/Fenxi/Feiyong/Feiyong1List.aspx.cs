/*
 * Reports expense totals per month for the range SYear/SMonth to EYear/EMonth from the query
 * string, limited to customers whose owners the session user monitors. It first sums A.jine over
 * the whole range into ViewState["countalls"], and a zero total yields a single no-data row.
 * Otherwise it walks the qp_crm_FenxiMonth rows in that range and sums each month. For each month
 * it appends a chart <set> entry to ViewState["showjg"] and an HTML table row with a percentage to
 * ViewState["showlb"]. Any exception is swallowed, leaving whatever ViewState had been built so
 * far.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.Fenxi.Feiyong
{
    public class Feiyong1List : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button Button2;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    try
                    {
                        // These parses only check that all four values are present integers. A
                        // missing or non-numeric value throws, and the empty catch skips the whole
                        // report.
                        int.Parse(Request.QueryString["SYear"].ToString());
                        int.Parse(Request.QueryString["SMonth"].ToString());
                        int.Parse(Request.QueryString["EYear"].ToString());
                        int.Parse(Request.QueryString["EMonth"].ToString());
                        ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                        // The end bound is the last day of EMonth: the first of that month, plus
                        // one month, minus one day. Example: EMonth=2 moves to the first of month
                        // 3, then back to the last day of month 2, which is 28 or 29 depending on
                        // the year.
                        DateTime d = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                        d = d.AddMonths(1);
                        // Endtime is DateTime's default string for the current culture, so it
                        // carries a midnight time part.
                        ViewState["Endtime"] = "" + d.AddDays(-1) + "";
                        // The between test covers the range up to midnight of the end day. The
                        // datediff(dd, …)=0 tests also take in rows that fall later on the start
                        // or end day.
                        string Sql11 = "select sum(A.jine) as AllShuliang from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 and ((Shijian between '" + ViewState["Starttime"] + "'and  '" + ViewState["Endtime"] + "') or datediff(dd,Shijian,'" + ViewState["Starttime"] + "')=0 or datediff(dd,Shijian,'" + ViewState["Endtime"] + "')=0)";
                        SqlDataReader drbb = List.GetList(Sql11);
                        if (drbb.Read())
                        {
                            // SUM over no rows gives NULL, which reads back as an empty string and
                            // is treated as zero.
                            if (drbb["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                // "{0:N}" adds group separators and two decimals; for example,
                                // 1234.5 becomes "1,234.50" in a culture that uses commas. Both
                                // the "0.00" test below and the decimal.Parse further down work on
                                // this formatted text.
                                ViewState["countalls"] = string.Format("{0:N}", drbb["AllShuliang"]);
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";
                        }
                        drbb.Close();
                        if (ViewState["countalls"].ToString() == "0.00")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            //查找开始结束
                            string Sqlyy = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString() + "' and ProYear='" + Request.QueryString["EYear"].ToString() + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString() + "' and ProYear='" + Request.QueryString["SYear"].ToString() + "')   order by id asc";
                            int ColorCounts = 1;
                            // Month rows are chosen by id between the ids of the start and end
                            // month rows, so the range follows id order. Months and years are
                            // matched as text, so they must match how qp_crm_FenxiMonth stores
                            // them.
                            SqlDataReader drdayshowyy = List.GetList(Sqlyy);
                            while (drdayshowyy.Read())
                            {

                                string Sql1 = "select sum(A.jine) as AllShuliang from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 and Year(Shijian)='" + drdayshowyy["ProYear"] + "' and  Month(Shijian)='" + drdayshowyy["ProMonth"] + "' ";
                                SqlDataReader drb = List.GetList(Sql1);
                                if (drb.Read())
                                {
                                    if (drb["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = drb["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                drb.Close();

                                // Incremented before use for every month, zero months included.
                                // The first month reads qp_crm_Fenxi row id 2, the second id 3,
                                // and so on, which ties each color to the month's position.
                                ColorCounts++;
                                // Months with a zero sum are left out of the chart but still get a
                                // table row below.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string Sqla1 = "select  * from qp_crm_Fenxi  where id='" + ColorCounts + "' order by id asc";
                                    SqlDataReader dra1 = List.GetList(Sqla1);
                                    if (dra1.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + drdayshowyy["ProYear"].ToString() + "年" + drdayshowyy["ProMonth"].ToString() + "月(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + dra1["color"].ToString() + "'/>";
                                    }
                                    dra1.Close();
                                }

                                // Rounding the ratio to two places before multiplying gives
                                // whole-number percentages with two zero decimals. Example: 1 out
                                // of "3.00" gives 0.33, which becomes 33.00.
                                decimal dd5n = Decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;

                                // Each row links to FeiyongList.aspx for its year and month with
                                // Key=1. The random tmp value makes every opened URL different.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + drdayshowyy["ProYear"].ToString() + "年" + drdayshowyy["ProMonth"].ToString() + "月</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"].ToString() + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + dd5n + " * 2\" height=\"11\"/>" + dd5n + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FeiyongList.aspx?tmp=\"+num+\"&Key=1&Year=" + drdayshowyy["ProYear"] + "&Month=" + drdayshowyy["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            drdayshowyy.Close();
                        }
                    }
                    catch { }
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Feiyong1.aspx");
        }
    }
}
