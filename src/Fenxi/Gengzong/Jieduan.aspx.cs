/*
 * Builds, for the logged-in user, a per-stage breakdown of qp_crm_JiHui records. Only records
 * whose customer is not deleted and whose username is listed for that user in qp_crm_JianKong are
 * counted. A grand total is counted first. Then each qp_crm_DataFile row of type 14 gets its own
 * count, which feeds two ViewState strings: chart set elements in showjg, and table rows with a
 * share bar and a detail link in showlb. The work runs only on the first request of a logged-in
 * session, and any exception ends it silently, keeping whatever had been built so far.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.Security.AntiXss;

namespace mivetia.Fenxi.Gengzong
{
    public class JiihuiJd : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil; a null argument throws at ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return value.ToString().Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session username the response is a script that alerts and sends the parent
            // window to /main_d.aspx, and Response.End stops the page there.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Built only on the first request; on postbacks the showlb and showjg strings come
                // back from ViewState unchanged.
                if (!this.IsPostBack)
                {
                    try
                    {
                        // Both sides of CHARINDEX are wrapped in commas so only whole names match:
                        // with RyUsername a,bc the user bc matches but b does not. Under SQL
                        // Server's default null concatenation, a user with no qp_crm_JianKong row
                        // gets a NULL list and a count of zero.
                        string searchStr1222 = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0";

                        string Yujipays = "" + List.GetCount(searchStr1222) + "";
                        // A zero total replaces the table with a single no-data row and leaves
                        // showjg unset.
                        if (Yujipays == "0")
                        {
                            this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // Each type-14 data-file row is one stage; the total above counts
                            // every joined stage, so each share is taken against that total.
                            string searchStr199588888 = @"select id,name from qp_crm_DataFile where type='14'  order by id asc";
                            // Counter into the qp_crm_Fenxi colour rows; it is raised before use,
                            // so the first stage takes id 2, the second id 3, and so on.
                            int k88888 = 1;
                            SqlDataReader DR1666666 = List.GetList(searchStr199588888);
                            while (DR1666666.Read())
                            {
                                string searchStr1 = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and A.Jieduan='" + DR1666666["id"] + "'";

                                string Yuji = "" + List.GetCount(searchStr1) + "";

                                k88888 = k88888 + 1;
                                // Stages with no records get no chart entry, and a stage whose
                                // colour row is missing is also left out of the chart, yet both
                                // still get a table row.
                                if (Yuji != "0")
                                {
                                    string searchStr199199 = "select  * from qp_crm_Fenxi  where id='" + k88888 + "' order by id asc";
                                    SqlDataReader DR199199 = List.GetList(searchStr199199);
                                     if (DR199199.Read())
                                    {
                                        this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='" + DR1666666["name"].ToString() + "(" + Yuji + ")' value='" + Yuji + "' color='" + DR199199["color"].ToString() + "'/>";
                                    }
                                    DR199199.Close();
                                }
                                // Share is rounded to two places, then scaled: 1 of 3 gives 0.33,
                                // shown as 33.00.
                                decimal showjgbfbs = decimal.Round((decimal.Parse(Yuji) / decimal.Parse(Yujipays)), 2) * 100;
                                // The detail link opens Jihui_list.aspx with Key=14 and this
                                // stage's id in an 877 by 600 popup centred on the screen; the
                                // random tmp value makes each opened URL differ.
                                this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + DR1666666["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + Yuji + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + showjgbfbs + " * 2\" height=\"11\"/>" + showjgbfbs + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Jihui_list.aspx?tmp=\"+num+\"&Key=14&Jieduan=" + DR1666666["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            DR1666666.Close();
                        }

                    }
                    catch
                    { }
                }

            }

        }
    }
}
