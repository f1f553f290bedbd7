/*
 * Builds an HTML table of summed KaiPiao Jine amounts for the logged-in user, but only on the
 * first, non-postback load, and writes it as markup into the label mx. The columns come from the
 * qp_crm_FenxiMonth rows lying between the ids of the start and end year/month given in the query
 * string, and the rows come from the qp_crm_DataFile entries of type 19. Each cell is a separate
 * SUM query limited to customers whose Username appears in the RyUsername list that
 * qp_crm_JianKong holds for the session user. A subtotal column, a totals row and a grand total
 * follow. Every number links to a KaiPiao.aspx popup, with Key 6 for a cell, 7 for a row subtotal,
 * 8 for a month total and 9 for the grand total.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;
using FredCK.FCKeditorV2;
using System.Data.SqlClient;
using ixvetro;
using System.Web.Security;
using System.Web.UI.HtmlControls;
namespace mivetia.Fenxi.Hetong
{
    public class Hetong20List : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label mx;

        /// <summary>
        /// Data-access helper behind every query on the page; each reader that GetList returns is
        /// closed by the caller once it has been read.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user the sums cannot be scoped to anyone, so the page shows an
            // alert, sends the parent frame to the main page and ends the response before any
            // query runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '../main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                    // The whole table is built only on the first request, so a postback such as
                    // Button2's skips all the queries.
                    if (!IsPostBack)
                    {
                        // All four query parameters must be present, since calling ToString on a
                        // missing one throws. Start and end are first pinned to day 01 of their
                        // months.
                        ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                        ViewState["Endtime"] = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                        // Moving the end to the first of the next month and stepping back one day
                        // gives the last day of the end month: month 2 of a leap year ends on day
                        // 29, month 4 on day 30. The result is stored as the DateTime's default
                        // string, time included, and only the grand-total query uses it.
                        DateTime date = DateTime.Parse(ViewState["Endtime"].ToString());
                        date = date.AddMonths(1);
                        ViewState["Endtime"] = "" + date.AddDays(-1) + "";
                        mx.Text = null;
                        mx.Text += "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">";
                        mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">类型</th>";


                        // Selects month columns by id range, from the id of the start year/month
                        // row to the id of the end row, so the layout relies on FenxiMonth ids
                        // rising in calendar order. If either month has no row, the subquery
                        // yields NULL and no month column appears. The same query with the same
                        // ordering is repeated for the data rows and the totals row, which keeps
                        // their cells under these headers.
                        string str2 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["EYear"].ToString().Replace("'", "''") + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "')   order by id asc";
                        SqlDataReader dr2 = List.GetList(str2);
                        while (dr2.Read())
                        {

                            mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + dr2["ProYear"].ToString() + "年" + dr2["ProMonth"].ToString() + "月</th>";
                        }
                        dr2.Close();

                        // Extra header for the per-type row subtotal.
                        mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";

                        // One table row per type-19 DataFile entry, in id order; the totals row
                        // below walks the same list.
                        string str = "select id,name from qp_crm_DataFile where type='19'  order by id asc";
                        SqlDataReader dr = List.GetList(str);
                        while (dr.Read())
                        {
                            mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\">" + dr["name"] + "</td>";
                            // Running sum of this row's month cells, shown in the subtotal column.
                            decimal count = 0;
                            string str2s = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["EYear"].ToString().Replace("'", "''") + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "')   order by id asc";
                            SqlDataReader drs = List.GetList(str2s);
                            while (drs.Read())
                            {
                                // Sums invoice Jine for one type in one month. The CHARINDEX test
                                // checks that the customer's Username is a whole entry of the
                                // comma-separated RyUsername list kept for the session user. Both
                                // sides are padded with commas so that with list abc,ab the name
                                // ab matches ',ab,' while a does not match just because it is a
                                // substring. Customers whose IfDel is not 0 are left out.
                                string str2o = "select sum(A.Jine) as AllShuliang from [qp_crm_KaiPiao] as [A] "+
                            " inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] "+
                            "on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] "+
                            "on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and  Year(Riqi)='" + drs["ProYear"] + "' and  Month(Riqi)='" + drs["ProMonth"] + "' and A.Leixing='" + dr["id"] + "'";
                                SqlDataReader dr2o = List.GetList(str2o);
                                if (dr2o.Read())
                                {
                                    // SUM over no matching rows returns one row holding NULL,
                                    // which reads back as an empty string, so such a cell is shown
                                    // and counted as 0.
                                    if (dr2o["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["count_ry_tj"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["count_ry_tj"] = dr2o["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    // Fallback for when no row comes back at all.
                                    ViewState["count_ry_tj"] = "0";
                                }
                                dr2o.Close();
                                // The cell links to a centred 877x600 popup of KaiPiao.aspx with
                                // Key=6 and this type, year and month; the random tmp value makes
                                // each opened URL differ.
                                mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KaiPiao.aspx?tmp=\"+num+\"&Leixing=" + dr["id"] + "&Key=6&Year=" + drs["ProYear"] + "&Month=" + drs["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + ViewState["count_ry_tj"] + "</a></td>";
                                // Parses the cell value back to decimal and adds it into the row
                                // subtotal, so cells of 100, 0 and 25.5 give 125.5.
                                string ds = "" + decimal.Parse(ViewState["count_ry_tj"].ToString()) + "";
                                count += decimal.Parse(ds);
                            }
                            drs.Close();

                            // The subtotal cell, with Key=7, passes the four original range
                            // parameters URL-encoded instead of a single month.
                            mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KaiPiao.aspx?tmp=\"+num+\"&Leixing=" + dr["id"] + "&Key=7&SYear=" + HttpUtility.UrlEncode(Request.QueryString["SYear"].ToString()) + "&SMonth=" + HttpUtility.UrlEncode(Request.QueryString["SMonth"].ToString()) + "&EYear=" + HttpUtility.UrlEncode(Request.QueryString["EYear"].ToString()) + "&EMonth=" + HttpUtility.UrlEncode(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + count + "</b></a></td>";
                        }
                        dr.Close();

                        // The totals row puts months in the outer loop and types in the inner one,
                        // the reverse of the rows above, so each of its cells is a column total.
                        mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                        string str2f = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["EYear"].ToString().Replace("'", "''") + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "')   order by id asc";
                        SqlDataReader dr2f = List.GetList(str2f);
                        while (dr2f.Read())
                        {

                            // Reset for each month; it collects that month's sum across every
                            // type-19 entry.
                            decimal count = 0;
                            string str2s = "select id,name from qp_crm_DataFile where type='19' order by id asc";
                            SqlDataReader drs = List.GetList(str2s);
                            while (drs.Read())
                            {

                                string str2fs = "select sum(A.Jine) as AllShuliang from [qp_crm_KaiPiao] as [A] "+
                            " inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] "+
                            "on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] "+
                            "on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and Year(Riqi)='" + dr2f["ProYear"] + "' and  Month(Riqi)='" + dr2f["ProMonth"] + "' and A.Leixing='" + drs["id"] + "'";
                                SqlDataReader dr2fs = List.GetList(str2fs);
                                if (dr2fs.Read())
                                {
                                    if (dr2fs["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["count_ry_bw"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["count_ry_bw"] = dr2fs["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["count_ry_bw"] = "0";
                                }
                                dr2fs.Close();
                                // Each type's month sum is added here; the separate per-type
                                // amounts are not shown in this row, only their total.
                                count += decimal.Parse(ViewState["count_ry_bw"].ToString());

                            }
                            drs.Close();
                         
                            // The Key=8 link carries only the year and month, with no type.
                            mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KaiPiao.aspx?tmp=\"+num+\"&Key=8&Year=" + dr2f["ProYear"] + "&Month=" + dr2f["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + count + "</font></b></a></td>";

                        }
                        dr2f.Close();

                        // The grand total is one query over the whole date span, not a sum of the
                        // cells above. It matches Riqi between Starttime and Endtime, and the two
                        // DATEDIFF(dd, ...) = 0 tests also admit any time of day on the first and
                        // last day. B is not limited to type 19 here.
                        string str2i = "select sum(A.Jine) as AllShuliang from [qp_crm_KaiPiao] as [A] "+
                            " inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id inner join [qp_crm_HeTong] as [D] "+
                            "on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] "+
                            "on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and ((Riqi between '" + ViewState["Starttime"].ToString().Replace("'", "''") + "'and  '" + ViewState["Endtime"] + "') or datediff(dd,Riqi,'" + ViewState["Starttime"].ToString().Replace("'", "''") + "')=0 or datediff(dd,Riqi,'" + ViewState["Endtime"] + "')=0)";
                        SqlDataReader dr2i = List.GetList(str2i);
                        if (dr2i.Read())
                        {
                            if (dr2i["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0";
                            }
                            else
                            {
                                ViewState["countalls"] = dr2i["AllShuliang"].ToString();
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0";
                        }
                        dr2i.Close();

                        // The Key=9 link, carrying the four range parameters, closes the totals
                        // row, and then the table is ended.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KaiPiao.aspx?tmp=\"+num+\"&Key=9&SYear=" + HttpUtility.UrlEncode(Request.QueryString["SYear"].ToString()) + "&SMonth=" + HttpUtility.UrlEncode(Request.QueryString["SMonth"].ToString()) + "&EYear=" + HttpUtility.UrlEncode(Request.QueryString["EYear"].ToString()) + "&EMonth=" + HttpUtility.UrlEncode(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + ViewState["countalls"] + "</font></b></a></td></tr>";
                        mx.Text += "</table>";
                    }
            }
        }

        /// <summary>
        /// Button2 goes back to Hetong20.aspx.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Hetong20.aspx");
        }
    }
}
