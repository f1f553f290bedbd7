/*
 * Builds a monthly purchase-record report for the logged-in supervisor. On the first load it
 * counts qp_crm_CaiGou records in the query-string month range whose owners are listed under the
 * supervisor in qp_crm_JianKong. It then counts each qp_crm_FenxiMonth month in that range,
 * appending chart <set> elements to ViewState["showjg"] and table rows to ViewState["showlb"]. The
 * total is counted first because it chooses the no-data row and is the divisor for every share.
 * Button2 returns to Caigou3.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou3List : System.Web.UI.Page
    {
        /// <summary>
        /// Query helper shared by every query on the page. GetCount's result is turned into a
        /// string and compared with "0". Each SqlDataReader from GetList is closed by this page
        /// after reading.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user, a login-timeout alert sends the parent window to
            // /main_d.aspx, and Response.End stops the request before any query runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {

                    // The empty catch ends the build on any exception, for example a missing
                    // query-string value failing at ToString. The page then shows whatever
                    // ViewState holds so far.
                    try
                    {


                        ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                        // End is midnight on the last day of the end month: the first of EMonth,
                        // plus one month, minus one day. For example, EMonth=2 gives the 28th or
                        // 29th of month 2.
                        ViewState["Endtime"] = Convert.ToDateTime("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";



                        // The owner must be a whole entry of the supervisor's comma-separated
                        // RyUsername list. Wrapping both sides in commas turns a,b into ,a,b, so
                        // ,b, matches while ab does not. The datediff tests also keep records
                        // later on the end day, which between drops after that day's midnight.
                        string zixun = "select count(A.id) from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0  and ((Riqi between '" + ViewState["Starttime"].ToString().Replace("'", "''") + "'and  '" + ViewState["Endtime"] + "') or datediff(dd,Riqi,'" + ViewState["Starttime"].ToString().Replace("'", "''") + "')=0 or datediff(dd,Riqi,'" + ViewState["Endtime"] + "')=0)";
                        string zi = "" + List.GetCount(zixun) + "";

                        // A zero total shows the single no-data row, which also keeps the share
                        // division below from dividing by zero.
                        if (zi == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // Months are the qp_crm_FenxiMonth rows whose id lies between the ids
                            // of the start and end month rows, read in id order.
                            string rentssql = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["EMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["EYear"].ToString().Replace("'", "''") + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + Request.QueryString["SMonth"].ToString().Replace("'", "''") + "' and ProYear='" + Request.QueryString["SYear"].ToString().Replace("'", "''") + "')   order by id asc";
                            // id is raised for every month before the colour lookup, so the first
                            // month takes qp_crm_Fenxi row 2, the second row 3, and so on.
                            int id = 1;
                            SqlDataReader rentsr = List.GetList(rentssql);
                            while (rentsr.Read())
                            {
                                string countsql = "select count(A.id) from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and Year(Riqi)='" + rentsr["ProYear"] + "' and  Month(Riqi)='" + rentsr["ProMonth"] + "' ";
                                string counts = "" + List.GetCount(countsql) + "";
                                id = id + 1;
                                // Months with no records get no chart entry but still get a 0%
                                // table row.
                                if (counts != "0")
                                {
                                    string fenxisq = "select  * from qp_crm_Fenxi  where id='" + id + "' order by id asc";
                                    SqlDataReader colorr = List.GetList(fenxisq);
                                    if (colorr.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + rentsr["ProYear"].ToString() + "年" + rentsr["ProMonth"].ToString() + "月(" + counts + ")' value='" + counts + "' color='" + colorr["color"].ToString() + "'/>";
                                    }
                                    colorr.Close();
                                }

                                // The share is rounded to two places and then scaled: 1 record of
                                // 3 gives 0.33, shown as 33.00%.
                                Decimal p = Decimal.Round(Decimal.Parse(counts) / Decimal.Parse(zi), 2) * 100;

                                // The details link opens Caigoulist.aspx with Key=3 and this year
                                // and month in a centred 877 by 600 popup. Math.random gives each
                                // URL a different tmp value.
                                ViewState["showlb"] = ViewState["showlb"] + @"<tr><td class=""newtd2""><div align=""center"">" + rentsr["ProYear"].ToString() + @"年" + rentsr["ProMonth"].ToString() + @"月</div></td><td class=""newtd2""><div align=""center"">" + counts + @"</div></td> <td align=left class=""newtd2""> <img src=""/images/bar2.gif"" width=""" + p + @" * 2"" height=""11""/>" + p + @"%</td><td class=""newtd2""><div align=""center""><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (""Caigoulist.aspx?tmp=""+num+""&Key=3&Year=" + rentsr["ProYear"] + "&Month=" + rentsr["ProMonth"] + @""", ""_blank"", ""height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=""+loc_y+"",left=""+loc_x+"""")'>详情</a></div></td> </tr>";

                            }
                            rentsr.Close();

                        }




                    }
                    catch
                    {

                    }
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Caigou3.aspx");
        }
    }
}
