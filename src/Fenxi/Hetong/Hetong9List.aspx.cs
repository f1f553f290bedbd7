/*
 * Renders a report of contract amount minus repayments, per user and per month, for a period range
 * and a user id list taken from the query string. Only customers whose Username appears in the
 * RyUsername list that qp_crm_JianKong holds for the session user are counted. Page_Load validates
 * the five parameters, derives start and end date strings, then builds one HTML table into the mx
 * label: a header row of months, one row per user with a cell per month and a subtotal, and a
 * total row. Each month total re-runs the per-user queries, while the grand total comes from one
 * range query. Every figure links to HetongList.aspx in a popup, with Key 18 to 21 telling that
 * page which breakdown to show.
 */
using System.Data.SqlClient;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using ixvetro.Public;

namespace mivetia.Fenxi.Hetong
{
    public partial class Hetong9List : System.Web.UI.Page
    {
        /// <summary>
        /// One Db helper serves every reader opened below; each reader is closed before or after
        /// the next is opened in a nested loop.
        /// </summary>
        private Db List = new Db();

        /// <summary>
        /// Accepts only a non-empty string of digits and commas: "3,7,0" passes, while null, "" and
        /// "3;7" fail.
        /// </summary>
        private static bool IsIdList(string value)
        {
            return value != null && Regex.IsMatch(value, "^[0-9,]+$");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '../main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // All five parameters must pass, or the method returns with mx left empty and no
                // table is drawn.
                if (!IsIdList(Request.QueryString["UserId"]) || !IsIdList(Request.QueryString["SYear"]) || !IsIdList(Request.QueryString["SMonth"]) || !IsIdList(Request.QueryString["EYear"]) || !IsIdList(Request.QueryString["EMonth"]))
                {
                    return;
                }

                // Builds the start as "year-month-01" text, e.g. SYear 2 digits... SMonth 3 gives
                // "...-3-01"; the month stays unpadded as it arrived.
                ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                ViewState["Endtime"] = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                // DateTime.Parse throws here when EMonth is outside 1 to 12 or either value holds
                // a comma, since IsIdList lets both through.
                DateTime TimeYueDi = DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01");//月底
                TimeYueDi = TimeYueDi.AddMonths(1);
                // Adding one month and subtracting a day gives the last day of the end month: for
                // EMonth 2, AddMonths(1) lands on the first of month 3 and AddDays(-1) on the last
                // day of month 2. The text comes from DateTime.ToString, so it follows the server
                // culture and carries a midnight time.
                ViewState["Endtime"] = "" + TimeYueDi.AddDays(-1) + "";
                // Collects the selected users' usernames as a quoted list, e.g. users a and b give
                // 'a','b', before the closing item is added.
                string ruyuan = null;//入员
                string wbruyuan = "select username  from qp_crm_Username where id in (" + Request.QueryString["UserId"] + ")";
                SqlDataReader Rwbruyuan = List.GetList(wbruyuan);
                while (Rwbruyuan.Read())
                {
                    ruyuan = ruyuan + "'" + Rwbruyuan["username"] + "',";
                }
                Rwbruyuan.Close();
                // The final '0' closes the list, so the IN clause in the grand-total query is
                // never empty even when no user matched.
                ruyuan = ruyuan + "'0'";
                mx.Text = null;
                mx.Text += "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">";
                mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">姓名</th>";
                // Columns are the qp_crm_FenxiMonth rows whose id lies between the id of the start
                // period and that of the end period, in id order. If either period has no row, the
                // subquery yields NULL, no rows match, and only the name and subtotal columns
                // appear.
                string sqlmonth = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString() + "' and ProYear='" + Request.QueryString["EYear"].ToString() + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString() + "' and ProYear='" + Request.QueryString["SYear"].ToString() + "')   order by id asc"; //筛选时间
                SqlDataReader Rmonth = List.GetList(sqlmonth);
                while (Rmonth.Read())
                {
                    mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + Rmonth["ProYear"].ToString() + "年" + Rmonth["ProMonth"].ToString() + "月</th>";
                }
                Rmonth.Close();
                mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";
                // User rows come out in descending id order; the same order is used again for the
                // total row.
                string strsqlUser = "select username,realname from qp_crm_Username where id in (" + Request.QueryString["UserId"] + ") order by id desc";
                SqlDataReader Ruser = List.GetList(strsqlUser);
                while (Ruser.Read())
                {
                    // The real name is HTML-encoded before it goes into the cell.
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\">" + HttpUtility.HtmlEncode(Ruser["realname"].ToString()) + "</td>";
                    // Running subtotal for this user across all month cells of the row.
                    decimal jine_all_ = 0;
                    // The month query is re-run per user so each row's cells line up with the
                    // header columns.
                    string sqlmonth1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString() + "' and ProYear='" + Request.QueryString["EYear"].ToString() + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString() + "' and ProYear='" + Request.QueryString["SYear"].ToString() + "')   order by id asc"; //筛选时间
                    SqlDataReader Rmonth1 = List.GetList(sqlmonth1);
                    while (Rmonth1.Read())
                    {
                        decimal jine_all_count = 0;
                        // Per-cell query: contracts whose signing date QyShijian falls in this
                        // year and month, for undeleted customers owned by this user. Wrapping
                        // both sides in commas makes CHARINDEX match whole names only: list "a,bc"
                        // becomes ",a,bc," and user "b" searches for ",b,", which is absent. The
                        // huikuan column sums the repayments recorded against each contract, and
                        // the inner join to qp_crm_DataFile drops contracts whose Fenlei has no
                        // matching row.
                        string shuju = "select A.Jine,(select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd=A.id) as huikuan from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  and  Year(QyShijian)='" + Rmonth1["ProYear"] + "' and  Month(QyShijian)='" + Rmonth1["ProMonth"] + "' and C.username='" + Ruser["username"] + "'";
                        SqlDataReader shujuReader = List.GetList(shuju);
                        while (shujuReader.Read())
                        {
                            // Outstanding amount per contract: an empty Jine counts as 0, an empty
                            // huikuan leaves the full Jine, otherwise Jine minus huikuan, e.g.
                            // 1000 and 300 give 700. The value passes through view state and is
                            // parsed back before being summed.
                            if (shujuReader["Jine"].ToString() == "")
                            {
                                ViewState["count_ry_tj"] = "0";
                            }
                            else
                            {
                                if (shujuReader["huikuan"].ToString() == "")
                                {
                                    ViewState["count_ry_tj"] = decimal.Parse(shujuReader["Jine"].ToString());
                                }
                                else
                                {
                                    ViewState["count_ry_tj"] = decimal.Parse(shujuReader["Jine"].ToString()) - decimal.Parse(shujuReader["huikuan"].ToString());
                                }
                            }
                            jine_all_count = jine_all_count + decimal.Parse(ViewState["count_ry_tj"].ToString());
                        }
                        shujuReader.Close();
                        // Month cell with Key=18, this username and the period; the random tmp
                        // value only changes the URL on each click.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&username=" + Ruser["username"] + "&Key=18&Year=" + Rmonth1["ProYear"] + "&Month=" + Rmonth1["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + jine_all_count + "</a></td>";
                        jine_all_ = jine_all_ + jine_all_count;
                    }
                    Rmonth1.Close();
                    // Subtotal cell with Key=19 and the whole requested range for this user.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&username=" + Ruser["username"] + "&Key=19&SYear=" + Request.QueryString["SYear"].ToString() + "&SMonth=" + Request.QueryString["SMonth"].ToString() + "&EYear=" + Request.QueryString["EYear"].ToString() + "&EMonth=" + Request.QueryString["EMonth"].ToString() + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + jine_all_.ToString() + "</b></a></td>";
                }
                Ruser.Close();
                // The total row starts with its label cell; its month cells follow in header
                // order.
                mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                string sqlCount = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString() + "' and ProYear='" + Request.QueryString["EYear"].ToString() + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString() + "' and ProYear='" + Request.QueryString["SYear"].ToString() + "')   order by id asc"; //筛选时间
                SqlDataReader Rcount = List.GetList(sqlCount);
                while (Rcount.Read())
                {
                    // Per-month total: the same per-user query as the rows above is repeated for
                    // every user, so each figure equals the sum of its column.
                    decimal jine_all_ = 0;//新版本的
                    string strsqlUser1 = "select username,realname from qp_crm_Username where id in (" + Request.QueryString["UserId"] + ") order by id desc";
                    SqlDataReader Ruser1 = List.GetList(strsqlUser1);
                    while (Ruser1.Read())
                    {
                        decimal jine_all_wb = 0;//新版本的
                        // Same filter as the per-cell query, keyed by this month and this user.
                        string wb = "select A.Jine,(select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd=A.id) as huikuan from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and Year(QyShijian)='" + Rcount["ProYear"] + "' and  Month(QyShijian)='" + Rcount["ProMonth"] + "' and C.username='" + Ruser1["username"] + "'";
                        SqlDataReader wbReader = List.GetList(wb);
                        while (wbReader.Read())
                        {
                            if (wbReader["Jine"].ToString() == "")
                            {
                                ViewState["count_ry_bw"] = "0";
                            }
                            else
                            {
                                if (wbReader["huikuan"].ToString() == "")
                                {
                                    ViewState["count_ry_bw"] = decimal.Parse(wbReader["Jine"].ToString());
                                }
                                else
                                {
                                    ViewState["count_ry_bw"] = decimal.Parse(wbReader["Jine"].ToString()) - decimal.Parse(wbReader["huikuan"].ToString());
                                }
                            }
                            jine_all_wb = jine_all_wb + decimal.Parse(ViewState["count_ry_bw"].ToString());
                        }
                        wbReader.Close();
                        jine_all_ = jine_all_ + jine_all_wb;
                    }
                    Ruser1.Close();
                    // Month total cell with Key=20, passing the whole UserId list instead of a
                    // single username.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&UserId=" + Request.QueryString["UserId"].ToString() + "&Key=20&Year=" + Rcount["ProYear"] + "&Month=" + Rcount["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + jine_all_.ToString() + "</font></b></a></td>";
                }
                Rcount.Close();
                // Grand total over the whole range, computed from one query rather than by adding
                // the cells.
                decimal jinealls = 0;//所有时间段总合计
                // Counts contracts signed between Starttime and Endtime, or on the same day as
                // either; the datediff tests catch contracts signed after midnight on the last
                // day, which BETWEEN against a midnight Endtime leaves out. Users are limited to
                // the quoted ruyuan list.
                string all = "select A.Jine,(select sum(Jine) as AllShuliang from [qp_crm_HuiKuanJL]  where HtDd=A.id) as huikuan from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id  where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and ((QyShijian between '" + this.ViewState["Starttime"] + "'and  '" + this.ViewState["Endtime"] + "') or datediff(dd,QyShijian,'" + this.ViewState["Starttime"] + "')=0 or datediff(dd,QyShijian,'" + this.ViewState["Endtime"] + "')=0) and C.username in (" + ruyuan + ")";
                SqlDataReader all1 = List.GetList(all);
                while (all1.Read())
                {
                    // Same three-way rule as for the cells: empty Jine is 0, empty huikuan leaves
                    // Jine, else Jine minus huikuan.
                    if (all1["Jine"].ToString() == "")
                    {
                        ViewState["countalls"] = "0";
                    }
                    else
                    {
                        if (all1["huikuan"].ToString() == "")
                        {
                            ViewState["countalls"] = decimal.Parse(all1["Jine"].ToString());
                        }
                        else
                        {
                            ViewState["countalls"] = decimal.Parse(all1["Jine"].ToString()) - decimal.Parse(all1["huikuan"].ToString());
                        }
                    }
                    jinealls = jinealls + decimal.Parse(ViewState["countalls"].ToString());
                }
                all1.Close();
                // Grand total cell with Key=21 and the full range and user list; it closes the
                // total row.
                mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&Key=21&UserId=" + Request.QueryString["UserId"].ToString() + "&SYear=" + Request.QueryString["SYear"].ToString() + "&SMonth=" + Request.QueryString["SMonth"].ToString() + "&EYear=" + Request.QueryString["EYear"].ToString() + "&EMonth=" + Request.QueryString["EMonth"].ToString() + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + jinealls + "</font></b></a></td></tr>";
                mx.Text += "</table>";
            }
        }
        /// <summary>
        /// Returns to the search form with no parameters, so the range and users must be chosen
        /// again.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Hetong9.aspx");
        }
    }
}
