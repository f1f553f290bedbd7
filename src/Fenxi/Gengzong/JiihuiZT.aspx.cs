/*
 * Counts qp_crm_JiHui rows for customers that are not deleted and whose Username is listed for the
 * session user in qp_crm_JianKong. It counts once in total, then again for each type-3 entry of
 * qp_crm_AllDataFile, matched on Zhuangtai. Each entry appends a table row with its count,
 * percentage and a details link to ViewState["showlb"], and each entry with a non-zero count also
 * appends a colored chart <set> element to ViewState["showjg"]. The work runs only on the first,
 * non-postback load of a logged-in session.
 */
using System;
using System.Data.SqlClient;
using System.Web;
namespace mivetia.Fenxi.Gengzong
{
    public class JiihuiZT : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        #region page_load 页面开始加载
        /// <summary>
        /// 页面开始加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)//判断是否登陆
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the response after the alert script, so the breakdown is never built
                // without a session user.
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    // Any exception falls into the empty catch, so the page shows only the rows
                    // appended before it.
                    try
                    {

                        string sqlstr = "";
                        // CHARINDEX wraps both sides in commas, so a customer Username matches
                        // only a whole entry of the comma-separated RyUsername list and not part
                        // of a longer name. The session name has its quotes doubled to stay inside
                        // the SQL literal.
                        sqlstr = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0";

                        string countss = "" + List.GetCount(sqlstr) + "";
                        // A zero total yields a single no-data row and skips the loop, which also
                        // keeps the percentage step below from dividing by zero.
                        if (countss == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string s = "select id,name from qp_crm_AllDataFile where type='3'  order by id asc";
                            // aa starts at 1 and is raised before use, so the first entry takes
                            // its color from qp_crm_Fenxi id 2, the second from id 3, and so on;
                            // it advances even for entries whose count is zero.
                            int aa = 1;

                            SqlDataReader dr = List.GetList(s);
                            while (dr.Read())
                            {

                                string sqlstr1 = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and A.Zhuangtai='" + dr["id"] + "'";

                                string counts = "" + List.GetCount(sqlstr1) + "";
                                aa = aa + 1;

                                if (counts != "0")
                                {
                                    string sqlx = "select  * from qp_crm_Fenxi  where id='" + aa + "' order by id asc";
                                    SqlDataReader drx = List.GetList(sqlx);
                                    if (drx.Read())
                                    {
                                        // ViewState["showjg"] starts null, which string
                                        // concatenation treats as empty. The % in the entry name
                                        // is swapped for a full-width ％ only in this chart label,
                                        // not in the table row.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr["name"].ToString().Replace("%", "％") + "(" + counts + ")' value='" + counts + "' color='" + drx["color"].ToString() + "'/>";

                                    }
                                    drx.Close();
                                }

                                // The ratio is rounded to two places before scaling: 3 of 7 gives
                                // 0.4285…, rounded to 0.43, times 100 shows as 43.00.
                                decimal aaa = Decimal.Round(Decimal.Parse(counts) / Decimal.Parse(countss), 2) * 100;

                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + counts + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + aaa + " * 2\" height=\"11\"/>" + aaa + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Jihui_list.aspx?tmp=\"+num+\"&Key=13&Zhuangtai=" + dr["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";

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
        #endregion
    }

}
