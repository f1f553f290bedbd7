/*
 * Renders a month-by-month table of sums of the Jine column of qp_crm_HuiKuanJH, dated by
 * HuikuanRq and joined through qp_crm_HeTong to customers. It covers the users whose ids arrive in
 * UserId over the range given by SYear, SMonth, EYear and EMonth. Only non-deleted customers owned
 * by someone in the logged-in supervisor's qp_crm_JianKong list are summed. Page_Load writes the
 * whole table as HTML into the mx label: a header of months, one row per user with a subtotal, and
 * a footer of monthly totals and a grand total. Each figure links to a HuiKuanJH.aspx popup whose
 * Key marks which kind of cell it came from.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Hetong
{
    public class Hetong19List : System.Web.UI.Page
    {
         protected System.Web.UI.HtmlControls.HtmlHead Head1;
         protected System.Web.UI.HtmlControls.HtmlForm form1;
         protected System.Web.UI.WebControls.Button Button2;
         protected System.Web.UI.WebControls.Label mx;

         ixvetro.Public.Db List = new ixvetro.Public.Db();

         /// <summary>
         /// Doubles single quotes so the text can go inside a quoted SQL literal; null becomes an
         /// empty string.
         /// </summary>
         private static string SqlText(object value)
         {
             return value == null ? "" : value.ToString().Replace("'", "''");
         }

         /// <summary>
         /// Keeps only digits and commas, so the result can be placed in an SQL in (...) list:
         /// 3,5;x becomes 3,5. Null gives an empty string.
         /// </summary>
         private static string SqlIdList(object value)
         {
             if (value == null)
             {
                 return "";
             }
             System.Text.StringBuilder ids = new System.Text.StringBuilder();
             foreach (char ch in value.ToString())
             {
                 if ((ch >= '0' && ch <= '9') || ch == ',')
                 {
                     ids.Append(ch);
                 }
             }
             return ids.ToString();
         }

         /// <summary>
         /// Encodes in the order the value is nested: first URL-encoding for the query string, then
         /// JavaScript escaping because the URL sits in a script string, then HTML attribute
         /// encoding because that script sits in an onclick attribute.
         /// </summary>
         private static string LinkArg(object value)
         {
             string text = value == null ? "" : value.ToString();
             return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(text)));
         }

         protected void Page_Load(object sender, EventArgs e)
         {
             // Without a session username the parent frame goes back to the main page and
             // Response.End stops the build.
             if (Session["username"] == null)
             {
                 Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '../main_d.aspx'</script>");
                 Response.End();
             }
             else
             {
                 // The table is built only on the first request; on postback the label keeps its
                 // text through ViewState.
                 if (!IsPostBack)
                 {
                     // Starttime is the first day of the start month, written as year-month-01
                     // from the raw query values.
                     this.ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                     this.ViewState["Endtime"] = "" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01";
                     // Endtime becomes the last day of the end month: the first day plus one month
                     // minus one day, so EMonth=2 gives the last day of February.
                     // DateTime.ToString follows the server culture and includes a midnight time.
                     this.ViewState["Endtime"] = "" + System.DateTime.Parse(this.ViewState["Endtime"].ToString()).AddMonths(1).AddDays(-1) + "";
                     string strwe = null;
                     // Usernames for the selected ids are gathered into strwe as a quoted,
                     // comma-separated list for the grand-total query.
                     string strwe1 = "select username  from qp_crm_Username where id in (" + SqlIdList(Request.QueryString["UserId"]) + ")";
                     SqlDataReader dr = List.GetList(strwe1);
                     while (dr.Read())
                     {
                         // Each username is quote-doubled because it is placed inside a quoted SQL
                         // literal.
                         strwe += "'" + SqlText(dr["username"]) + "',";
                     }
                     dr.Close();
                     // The closing '0' follows the last trailing comma and keeps the list
                     // non-empty, so strwe reads 'u1','u2','0', or just '0' when no user was
                     // found.
                     strwe += "'0'";
                     mx.Text = null;
                     mx.Text += "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background" +
                                "-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 1" +
                                "00%; font-size: 12px\">";
                         mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMo" +
                                    "useOutColor(this);\"style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight" +
                                    ": bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; " +
                                    "white-space: nowrap;\">姓名</th>";
                         // Month columns come from the qp_crm_FenxiMonth rows whose id lies
                         // between the ids of the start and end year-month rows, in id order. The
                         // same query is rebuilt for each user row and for the footer, so all
                         // three line up column by column.
                         string a1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth wher" +
                                     "e ProMonth='"+SqlText(Request.QueryString["EMonth"])+"' and ProYear='"+SqlText(Request.QueryString["EYear"])+"')  and  id>=" +
                                     "(select id from qp_crm_FenxiMonth where ProMonth='"+SqlText(Request.QueryString["SMonth"])+"' and ProYear='"+SqlText(Request.QueryString["SYear"])+"')   order by" +
                                     " id asc";
                         SqlDataReader dr1 = List.GetList(a1);
                         while (dr1.Read())
                         {
                             // Header cells read as the year followed by 年, then the month
                             // followed by 月.
                             mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;" +
                                        "\">"+dr1["ProYear"].ToString()+"年"+dr1["ProMonth"].ToString()+"月</th>";
                         }
                         dr1.Close();
                         // Closes the header with the subtotal column.
                         mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小" +
                                   "计</th></tr>";
                         // One body row per selected user, in descending id order.
                         string q = "select username,realname from qp_crm_Username where id in (" + SqlIdList(Request.QueryString["UserId"]) + ") order by id desc";
                         SqlDataReader dr_q = List.GetList(q);
                         while (dr_q.Read())
                         { 
                             // The real name is HTML-encoded before it goes into the cell.
                             mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMo" +
                                        "useOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align" +
                                        "=\"center\" style=\"white-space: nowrap;\">"+ HttpUtility.HtmlEncode(dr_q["realname"].ToString()) +"</td>";
                             // hj adds up this user's monthly figures for the subtotal cell at the
                             // end of the row.
                             decimal hj = 0;
                             string a12 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth wher" +
                                          "e ProMonth='" + SqlText(Request.QueryString["EMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["EYear"]) + "')  and  id>=" +
                                          "(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["SYear"]) + "')   order by" +
                                          " id asc";
                             SqlDataReader dr12 = List.GetList(a12);
                             // For each month row, the sum is limited to this user's customers, to
                             // customers in the supervisor's monitored list (CHARINDEX on
                             // comma-wrapped names), and to records whose HuikuanRq year and month
                             // equal the month row.
                             while (dr12.Read())
                             {
                                 //判断当前职员是否有客户并统计
                                 string strc = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and  Year(HuikuanRq)='" + dr12["ProYear"] + "' and  Month(HuikuanRq)='" + dr12["ProMonth"] + "' and C.username='" + SqlText(dr_q["username"]) + "'";
                                 SqlDataReader dr1z = List.GetList(strc);
                                 if (dr1z.Read())
                                 {
                                     // SUM over no rows returns NULL, which reads as an empty
                                     // string, so 0 is stored instead to keep the decimal.Parse
                                     // below working.
                                     if (dr1z["AllShuliang"].ToString() == "")
                                     {
                                         this.ViewState["count_ry_tj"] = "0";
                                     }
                                     else
                                     {
                                         this.ViewState["count_ry_tj"] = dr1z["AllShuliang"].ToString();
                                     }
                                 }
                                 else
                                 {
                                     this.ViewState["count_ry_tj"] = "0";
                                 }
                                 dr1z.Close();
                                 // Month cell links to HuiKuanJH.aspx with Key=2 and this user's
                                 // username, year and month. Math.random adds a changing tmp
                                 // value, and the 877x600 window is centred on screen.
                                 mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick=" +
                                            "'var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJH.aspx?tmp=\"+num+\"&username=" + LinkArg(dr_q["username"]) + "&Key=2&Year="+LinkArg(dr12["ProYear"])+"&Month="+LinkArg(dr12["ProMonth"])+"\", \"_blank\", " +
                                            "\"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,loc" +
                                            "ation=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>"+this.ViewState["count_ry_tj"].ToString()+"</a></td>";
                                 // The figure is parsed back to decimal and added to the subtotal;
                                 // ViewState["count_ry_tj"] only carries the value from the query
                                 // to the cell and to this sum.
                                 string a3 = "" + decimal.Parse(this.ViewState["count_ry_tj"].ToString()) + "";
                                 hj += decimal.Parse(a3);
                             }
                             dr12.Close();
                             // Subtotal cell links with Key=3, the username and the whole
                             // requested range.
                             mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick=" +
                                        "'var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJH.aspx?tmp=\"+num+\"&username=" + LinkArg(dr_q["username"]) + "&Key=3&SYear=" + LinkArg(Request.QueryString["SYear"]) + "&SMonth=" + LinkArg(Request.QueryString["SMonth"]) + "&EYear=" + LinkArg(Request.QueryString["EYear"]) + "&EMonth=" + LinkArg(Request.QueryString["EMonth"]) + "\", \"_blank\", " +
                                        "\"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,loc" +
                                        "ation=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>"+hj.ToString()+"</b></a></td>";
                         }
                         dr_q.Close();
                         // Footer row labelled 合计, holding the column totals.
                         mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMo" +
                                    "useOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td align" +
                                    "=\"center\" style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                         string a4 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth wher" +
                                     "e ProMonth='" + SqlText(Request.QueryString["EMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["EYear"]) + "')  and  id>=" +
                                     "(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"]) + "' and ProYear='" + SqlText(Request.QueryString["SYear"]) + "')   order by" +
                                     " id asc";
                         SqlDataReader dr2 = List.GetList(a4);
                         // The footer loops over months outside and users inside, the reverse of
                         // the body, and reruns the same per-user, per-month sum to total each
                         // column.
                         while (dr2.Read())
                         {
                             decimal hj = 0;
                             string q1 = "select username,realname from qp_crm_Username where id in (" + SqlIdList(Request.QueryString["UserId"]) + ") order by id desc";
                             SqlDataReader dr_q1 = List.GetList(q1);
                             while (dr_q1.Read())
                             {
                                 string a5 = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJH] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and Year(HuikuanRq)='" + dr2["ProYear"] + "' and  Month(HuikuanRq)='" + dr2["ProMonth"] + "' and C.username='" + SqlText(dr_q1["username"]) + "'";
                                 SqlDataReader dr3 = List.GetList(a5);
                                 if (dr3.Read())
                                 {
                                     // A NULL sum again counts as 0 so the decimal addition below
                                     // can parse it.
                                     if (dr3["AllShuliang"].ToString() == "")
                                     {
                                         this.ViewState["count_ry_bw"] = "0";
                                     }
                                     else
                                     {
                                         this.ViewState["count_ry_bw"] = dr3["AllShuliang"].ToString();
                                     }
                                 }
                                 else
                                 {
                                     this.ViewState["count_ry_bw"] = "0";
                                 }
                                 dr3.Close();
                                 hj += decimal.Parse(this.ViewState["count_ry_bw"].ToString());
                             }
                             dr_q1.Close();
                             // Column total links with Key=4, the raw UserId list and that month.
                             mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick=" +
                                        "'var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJH.aspx?tmp=\"+num+\"&UserId=" + LinkArg(Request.QueryString["UserId"]) + "&&Key=4&Year=" + LinkArg(dr2["ProYear"]) + "&Month=" + LinkArg(dr2["ProMonth"]) + "\", \"_blank\", " +
                                        "\"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,loc" +
                                        "ation=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>"+ hj.ToString() +"</font></b></a></td>";
                         }
                         dr2.Close();
                         // The grand total comes from one query over the whole range and the strwe
                         // username list, rather than from adding the columns. If HuikuanRq
                         // carries a time of day, the between test alone would miss records after
                         // midnight on the end day; the datediff(dd, ...)=0 terms take in every
                         // record dated on the start or end day.
                         string a101 = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJH] as [A]  inner join [qp_" +
                                     "crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C" +
                                     "] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and ((HuikuanRq between '" + SqlText(this.ViewState["Starttime"]) + "'and  '" + SqlText(this.ViewState["Endtime"]) + "') or datediff(dd,HuikuanRq,'" + SqlText(this.ViewState["Starttime"]) + "')=0 or datediff(dd,HuikuanRq,'" + SqlText(this.ViewState["Endtime"]) + "')=0) and C.username in (" + strwe + ")";
                         SqlDataReader dr10 = List.GetList(a101);
                         if (dr10.Read())
                         {
                             // A NULL sum becomes 0, as for the other cells.
                             if (dr10["AllShuliang"].ToString() == "")
                             {
                                 this.ViewState["countalls"] = "0";
                             }
                             else
                             {
                                 this.ViewState["countalls"] = dr10["AllShuliang"].ToString();
                             }
                         }
                         else
                         {
                             this.ViewState["countalls"] = "0";
                         }
                         dr10.Close();
                         // Key=5 with the UserId list and full range; this cell closes the footer
                         // row, and the table tag is closed after it.
                         mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick=" +
                                    "'var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJH.aspx?tmp=\"+num+\"&Key=5&UserId=" + LinkArg(Request.QueryString["UserId"]) + "&SYear=" + LinkArg(Request.QueryString["SYear"]) + "&SMonth=" + LinkArg(Request.QueryString["SMonth"]) + "&EYear=" + LinkArg(Request.QueryString["EYear"]) + "&EMonth=" + LinkArg(Request.QueryString["EMonth"]) + "\", \"_blank\", " +
                                    "\"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,loc" +
                                    "ation=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>"+ this.ViewState["countalls"] +"</font></b></a></td></tr>";
                         mx.Text += "</table>";
                 }
             }
         }
         /// <summary>
         /// Returns to Hetong19.aspx without passing on the current selection.
         /// </summary>
         protected void Button2_Click(object sender, EventArgs e)
         {
             Response.Redirect("Hetong19.aspx");
         }
    }
}
