/*
 * Builds a monthly report of planned payment amounts for the customers that the logged-in
 * supervisor monitors, over a start and end year/month taken from the query string. On first load
 * it sums the whole range, then walks the month rows in that range and sums each month separately.
 * The results are kept as HTML fragments in ViewState: "showjg" holds chart set elements and
 * "showlb" holds table rows. "countalls" holds the formatted range total and "counts" holds the
 * current month's sum.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Security.Cryptography; 
using ixvetro.Public;


namespace mivetia.Fenxi.Hetong
{
    public class Hetong18List : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// Every query in the page goes through this helper's GetList, and the caller closes each
        /// returned reader.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal; null becomes an
        /// empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user name, the page alerts, sends the parent frame to the main
            // page and ends the response.
            if (Session["username"]==null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // Any exception, such as a missing query parameter, is swallowed, and whatever
                    // the ViewState fragments held at that point is kept.
                    try
                    {
                        this.ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                        DateTime DDtime = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");
                        // Moving to the first of the next month and stepping back one day gives
                        // the last day of the end month; with EMonth=2, the first of month 2
                        // becomes the first of month 3, then the last day of month 2.
                        DDtime = DDtime.AddMonths(1);
                        this.ViewState["Endtime"] = ""+DDtime.AddDays(-1)+"";
                        
                        // Customers count only when their user name appears in the comma-separated
                        // RyUsername list for this supervisor. The datediff checks also match
                        // amounts dated on either boundary day whatever their time.
                        string str1 = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and ((HuikuanRq between '" + SqlText(ViewState["Starttime"]) + "'and  '" + SqlText(ViewState["Endtime"]) + "') or datediff(dd,HuikuanRq,'" + SqlText(ViewState["Starttime"]) + "')=0 or datediff(dd,HuikuanRq,'" + SqlText(ViewState["Endtime"]) + "')=0)";
                        SqlDataReader SHdr1 = List.GetList(str1);
                        if (SHdr1.Read())
                        {
                            // SUM yields NULL when no rows match, which reads as an empty string
                            // here.
                            if (SHdr1["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                ViewState["countalls"] = string.Format("{0:N}", SHdr1["AllShuliang"]);
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";
                        }
                        SHdr1.Close();
                        // A zero total replaces the table with a single "no data" row spanning the
                        // four columns, and no chart data is built.
                        if (ViewState["countalls"].ToString()=="0" || ViewState["countalls"].ToString()=="0.00")
                        {
                            this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // Selects the FenxiMonth rows whose ids lie between the ids of the
                            // start and end months, so the month order follows the table's id
                            // order.
                            string strpro = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                            int ddss = 1;
                            SqlDataReader Sdr = List.GetList(strpro);
                            while (Sdr.Read())
                            {
                                // Same customer filter as the range total, but matched by the year
                                // and month of this row.
                                string str = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and Year(HuikuanRq)='" + Sdr["ProYear"] + "' and  Month(HuikuanRq)='" + Sdr["ProMonth"] + "' ";
                                SqlDataReader SHdr = List.GetList(str);
                                if (SHdr.Read())
                                {
                                    if (SHdr["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = SHdr["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                SHdr.Close();
                                // ddss starts at 1 and is incremented before the lookup, so the
                                // first month uses qp_crm_Fenxi id 2, the second id 3, and so on.
                                ddss += 1;
                                // Months with no amount get a table row but no chart entry.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string strs = "select  * from qp_crm_Fenxi  where id='" + ddss + "' order by id asc";
                                    SqlDataReader Shdr = List.GetList(strs);
                                    if (Shdr.Read())
                                    {
                                        this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='" + Sdr["ProYear"].ToString() + "年" + Sdr["ProMonth"].ToString() + "月(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + Shdr["color"].ToString() + "'/>";
                                    }
                                    Shdr.Close();
                                }
                                // The share is rounded to two decimals before scaling; 250 out of
                                // 1000 gives 0.25, then 25.00.
                                decimal dd = decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;
                                // Each row links to HuiKuanJH.aspx for that year and month, opened
                                // in a centered 877x600 window. The random tmp parameter varies
                                // the URL on each click.
                                this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + Sdr["ProYear"].ToString() + "年" + Sdr["ProMonth"].ToString() + "月</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"].ToString() + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + dd + " * 2\" height=\"11\"/>" + dd + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJH.aspx?tmp=\"+num+\"&Key=1&Year=" + Sdr["ProYear"] + "&Month=" + Sdr["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";

                            }
                            Sdr.Close();
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

       
        /// <summary>
        /// Returns to Hetong18.aspx.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Hetong18.aspx");
        }
    }
}
