/*
 * Builds an HTML table in the mx label with per-user, per-month Jine totals for the users whose
 * ids come in the UserId query string, over the SYear/SMonth to EYear/EMonth range. The header has
 * one column per qp_crm_FenxiMonth row in the range plus the 小计 column. Each user row holds that
 * user's monthly sums and their total, and a last row holds the monthly sums over all listed users
 * and a grand total. Each cell links to FuKuanJH.aspx with a Key from 2 to 5 that marks the kind
 * of cell. Every sum applies the same qp_crm_JianKong filter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou17List : System.Web.UI.Page
    {
        #region 方法声明类
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否登陆
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '../main_d.aspx'</script>");
                // Ends the response, so nothing else runs once the session has no username.
                Response.End();
            }
            else if (!IsPostBack)
            {
                //开始时间
                ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                //结束时间
                ViewState["Endtime"] = "" + DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";
                // Starts as null because C# treats null + string as the string, so the first
                // append needs no special case.
                string strUsernameall = null;
                string sqlselect = "select username  from qp_crm_Username where id in (" + SqlIdList(Request.QueryString["UserId"]) + ")";
                System.Data.SqlClient.SqlDataReader RydrSel = List.GetList(sqlselect);
                while (RydrSel.Read())
                {
                    // Each username is quoted, and its quotes are doubled, for the IN list used by
                    // the grand total.
                    strUsernameall += "'" + SqlText(RydrSel["username"]) + "',";
                }
                RydrSel.Close();
                // The closing '0' follows the last comma and keeps the list non-empty: users a and
                // b give 'a','b','0'.
                strUsernameall += "'0'";



                //表头模板
                mx.Text = null;
                // The markup is built by appending to mx.Text in this order: header, user rows,
                // totals row. Every row appends its month cells in the same id order, so the cells
                // line up under the headers.
                mx.Text += "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">";
                //标题
                mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">姓名</th>";


                string sql1;
                // Header months are the qp_crm_FenxiMonth rows whose ids lie between the ids of
                // the start and end months. The columns follow calendar order only if the ids rise
                // with the months. The same query runs again for each user row and for the totals
                // row.
                sql1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                System.Data.SqlClient.SqlDataReader RyList0 = List.GetList(sql1);
                while (RyList0.Read())
                {
                    mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + RyList0["ProYear"].ToString() + "年" + RyList0["ProMonth"].ToString() + "月</th>";
                }
                RyList0.Close();
                // The 小计 header closes the header row after the last month.
                mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";
                string sql;
                // Users come in descending id order. SqlIdList keeps only the digits and commas of
                // UserId.
                sql = "select username,realname from qp_crm_Username where id in (" + SqlIdList(Request.QueryString["UserId"]) + ") order by id desc";
                System.Data.SqlClient.SqlDataReader RyList = List.GetList(sql);
                while (RyList.Read())
                {
                    // The real name is HTML-encoded before it goes into the markup.
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\">" + HttpUtility.HtmlEncode(RyList["realname"].ToString()) + "</td>";

                    // Running total of this user's monthly sums, shown in the row's last cell.
                    decimal countrymxRY = 0;
                    sql1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                    System.Data.SqlClient.SqlDataReader RyList2 = List.GetList(sql1);
                    while (RyList2.Read())
                    {
                        string sqlcjjhlist;
                        // Limits the sum to one month through Year and Month of HuikuanRq, to
                        // purchases made under this user's username, and to usernames listed for
                        // the session user in qp_crm_JianKong. CHARINDEX on the comma-wrapped
                        // values matches whole list entries only.
                        sqlcjjhlist = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and  Year(HuikuanRq)='" + RyList2["ProYear"] + "' and  Month(HuikuanRq)='" + RyList2["ProMonth"] + "' and D.username='" + SqlText(RyList["username"]) + "'";
                        
                        System.Data.SqlClient.SqlDataReader RydrShuliang = List.GetList(sqlcjjhlist);
                        if (RydrShuliang.Read())
                        {
                            // A SUM over no rows is NULL, which reads as an empty string and is
                            // stored as 0.
                            if (RydrShuliang["AllShuliang"].ToString() == "")
                            {
                                ViewState["count_ry_tj"] = "0";
                            }
                            else
                            {
                                ViewState["count_ry_tj"] = RydrShuliang["AllShuliang"].ToString();
                            }
                        }
                        else
                        {
                            ViewState["count_ry_tj"] = "0";
                        }
                        RydrShuliang.Close();
                        // The cell opens FuKuanJH.aspx in a centred 877 by 600 window with Key=2,
                        // the URL-encoded username and the month. A Math.random value is placed in
                        // tmp.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJH.aspx?tmp=\"+num+\"&username=" + HttpUtility.UrlEncode(RyList["username"].ToString()) + "&Key=2&Year=" + RyList2["ProYear"] + "&Month=" + RyList2["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + ViewState["count_ry_tj"].ToString() + "</a></td>";
                        // Parses the stored text back to decimal and adds it: months of 120.50, 0
                        // and 30 give 150.50 for the row.
                        countrymxRY = countrymxRY + Decimal.Parse("" + Decimal.Parse(ViewState["count_ry_tj"].ToString()) + "");
                    }
                    RyList2.Close();
                    // The subtotal link uses Key=3 and passes the whole range instead of one
                    // month.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJH.aspx?tmp=\"+num+\"&username=" + HttpUtility.UrlEncode(RyList["username"].ToString()) + "&Key=3&SYear=" + HttpUtility.UrlEncode(Request.QueryString["SYear"].ToString()) + "&SMonth=" + HttpUtility.UrlEncode(Request.QueryString["SMonth"].ToString()) + "&EYear=" + HttpUtility.UrlEncode(Request.QueryString["EYear"].ToString()) + "&EMonth=" + HttpUtility.UrlEncode(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + countrymxRY.ToString() + "</b></a></td>";
                }
                RyList.Close();

                //合计
                mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";

                // For each month, the totals row reruns the user query and adds every user's sum,
                // so each cell equals the sum of the user cells above it. This takes one query per
                // user per month.
                sql1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                System.Data.SqlClient.SqlDataReader RyList3 = List.GetList(sql1);
                while (RyList3.Read())
                {

                    decimal countrymx = 0;

                    // Same user set and order as the rows above, so every listed user is counted
                    // in each month's total.
                    sql = "select username,realname from qp_crm_Username where id in (" + SqlIdList(Request.QueryString["UserId"]) + ") order by id desc";
                    System.Data.SqlClient.SqlDataReader RyList4 = List.GetList(sql);
                    while (RyList4.Read())
                    {
                        string sqlcjjhlist;
                        sqlcjjhlist = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and Year(HuikuanRq)='" + RyList3["ProYear"] + "' and  Month(HuikuanRq)='" + RyList3["ProMonth"] + "' and D.username='" + SqlText(RyList4["username"]) + "'";
                        
                        // Uses the same filter as the user-row cells, so the two agree month by
                        // month.
                        System.Data.SqlClient.SqlDataReader RydrShuliang = List.GetList(sqlcjjhlist);
                        if (RydrShuliang.Read())
                        {
                            if (RydrShuliang["AllShuliang"].ToString() == "")
                            {
                                ViewState["count_ry_bw"] = "0";
                            }
                            else
                            {
                                ViewState["count_ry_bw"] = RydrShuliang["AllShuliang"].ToString();
                            }
                        }
                        else
                        {
                            ViewState["count_ry_bw"] = "0";
                        }
                        RydrShuliang.Close();


                        // Adds this user's month sum to the column total.
                        countrymx = countrymx + Decimal.Parse("" + Decimal.Parse(ViewState["count_ry_bw"].ToString()) + "");

                    }
                    RyList4.Close();


                    // The Key=4 link passes the URL-encoded UserId list and the month.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJH.aspx?tmp=\"+num+\"&UserId=" + HttpUtility.UrlEncode(Request.QueryString["UserId"].ToString()) + "&&Key=4&Year=" + RyList3["ProYear"] + "&Month=" + RyList3["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + countrymx.ToString() + "</font></b></a></td>";
                }
                RyList3.Close();



                string sqlcjjhlistqy;
                // The grand total comes from one query over the day range instead of adding the
                // cells. Endtime is the first of EMonth plus one month minus one day, so it is the
                // last day of EMonth. The between bounds and the two datediff day matches cover
                // the start and end days, and the IN list limits the sum to the chosen users.
                sqlcjjhlistqy = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and ((HuikuanRq between '" + SqlText(ViewState["Starttime"]) + "'and  '" + SqlText(ViewState["Endtime"]) + "') or datediff(dd,HuikuanRq,'" + SqlText(ViewState["Starttime"]) + "')=0 or datediff(dd,HuikuanRq,'" + SqlText(ViewState["Endtime"]) + "')=0) and D.username in (" + strUsernameall + ")";
                
                System.Data.SqlClient.SqlDataReader RydrqyShuliang = List.GetList(sqlcjjhlistqy);
                if (RydrqyShuliang.Read())
                {
                    // An empty SUM reads as an empty string and becomes 0.
                    if (RydrqyShuliang["AllShuliang"].ToString() == "")
                    {
                        ViewState["countalls"] = "0";
                    }
                    else
                    {
                        ViewState["countalls"] = RydrqyShuliang["AllShuliang"].ToString();
                    }
                }
                else
                {
                    ViewState["countalls"] = "0";
                }
                RydrqyShuliang.Close();
                // The Key=5 link passes the UserId list and the whole range, and it closes the
                // totals row.
                mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJH.aspx?tmp=\"+num+\"&Key=5&UserId=" + HttpUtility.UrlEncode(Request.QueryString["UserId"].ToString()) + "&SYear=" + HttpUtility.UrlEncode(Request.QueryString["SYear"].ToString()) + "&SMonth=" + HttpUtility.UrlEncode(Request.QueryString["SMonth"].ToString()) + "&EYear=" + HttpUtility.UrlEncode(Request.QueryString["EYear"].ToString()) + "&EMonth=" + HttpUtility.UrlEncode(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + ViewState["countalls"] + "</font></b></a></td></tr>";
                // Closes the table opened with the header template.
                mx.Text += "</table>";
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Caigou17.aspx");
        }

        //SQL文本转义
        private static string SqlText(object value)
        {
            // Doubles each single quote so the value stays inside one SQL string literal: it's
            // becomes it''s. Null gives an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        //只保留数字和逗号的编号列表
        private static string SqlIdList(object value)
        {
            // Null yields an empty string, so the IN list it goes into is empty.
            if (value == null)
            {
                return "";
            }
            System.Text.StringBuilder ids = new System.Text.StringBuilder();
            // Keeps only digits and commas and drops every other character: "3,5;x7" becomes
            // "3,57".
            foreach (char c in value.ToString())
            {
                if (char.IsDigit(c) || c == ',')
                {
                    ids.Append(c);
                }
            }
            return ids.ToString();
        }
    }
}
