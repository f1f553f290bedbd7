/*
 * Builds, on the first load of the page for a signed-in user, an HTML table and a list of chart
 * set elements that break down the KeFu records visible to that user by category. Visibility comes
 * from one shared filter: the customer must not be deleted, and its Username must appear in the
 * comma-separated RyUsername list stored for the current user in qp_crm_JianKong. A total count is
 * taken first, then one count per type 23 category, then one for records with Fenlei 0. Each
 * nonzero count adds a row and a chart entry. The results stay in ViewState under showlb and
 * showjg for the markup to render.
 */
using System.Data.SqlClient;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using ixvetro.Public;
using System.Collections.Generic;

namespace mivetia.Fenxi.Shouhou
{
    public class Shouhou7 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        /// <summary>
        /// Query helper used by every step below; the readers it returns from GetList are closed
        /// here once they have been read.
        /// </summary>
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user there is no watcher list to filter by, so the page alerts,
            // sends the parent window to the login page and ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Postbacks rebuild nothing; the ViewState strings from the first load carry the
                // table and chart.
                if (!this.IsPostBack)
                {
                    try
                    {
                        string strsql, countjg, countsl, idsql, counttype;
                        decimal bfb, bfbtype;
                        int i;
                        SqlDataReader objReader, objReadertype;
                        // Both sides are wrapped in commas so only a whole list entry matches:
                        // with RyUsername "ann,bob", user "bob" is found in ",ann,bob," but user
                        // "bo" is not. Single quotes in the session name are doubled so the name
                        // stays inside the SQL literal.
                        strsql = "select count(A.id) from  [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0";
                        countjg = "" + List.GetCount(strsql) + "";
                        // The total is compared as text, so a total of zero shows one no-data row
                        // and skips all per-category work.
                        if (countjg == "0")
                        {
                            this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            idsql = "select id,name from qp_crm_DataFile where type='23'  order by id asc";
                            // i is raised before it is used, so the first category reads colour
                            // row 2, the second row 3, and so on. It rises even for empty
                            // categories, which keeps each colour tied to its category position.
                            i = 1;
                            objReader = List.GetList(idsql);
                            while (objReader.Read())
                            {
                                strsql = "select count(A.id) from  [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 and A.Fenlei='"+objReader["id"]+"'";
                                countsl = "" + List.GetCount(strsql) + "";
                                i++;
                                if (countsl != "0")
                                {
                                    counttype = "select  * from qp_crm_Fenxi  where id='" + i + "' order by id asc";
                                    objReadertype = List.GetList(counttype);
                                    // A category with no matching colour row still gets a table
                                    // row, but no chart entry.
                                    if (objReadertype.Read())
                                    {
                                        this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='" + objReader["name"].ToString() + "(" + countsl + ")' value='" + countsl + "' color='" + objReadertype["color"].ToString() + "'/>";
                                    }
                                    objReadertype.Close();
                                }
                                // countjg is nonzero in this branch. The share is rounded to two
                                // places before scaling: 7 of 30 gives 0.2333, rounded to 0.23,
                                // shown as 23.00%.
                                bfb = Decimal.Round(Decimal.Parse(countsl) / Decimal.Parse(countjg), 2) * 100;
                                // The detail link opens KeFuList.aspx centred on screen with Key=1
                                // and this category's id; the random tmp value makes each URL
                                // distinct.
                                this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + objReader["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + countsl + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bfb + " * 2\" height=\"11\"/>" + bfb + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KeFuList.aspx?tmp=\"+num+\"&Key=1&Fenlei=" + objReader["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            objReader.Close();
                            // Records with Fenlei 0 match no category in the loop, so they are
                            // counted separately and shown as uncategorized with a fixed chart
                            // colour.
                            strsql = "select count(A.id) from  [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 and A.Fenlei='0'";
                            countsl = "" + List.GetCount(strsql) + "";
                            if (countsl != "0")
                            {
                                bfbtype = Decimal.Round(Decimal.Parse(countsl) / Decimal.Parse(countjg), 2) * 100;
                                this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='未分类(" + countsl + ")' value='" + countsl + "' color='#9999CC'/>";
                                this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">未分类</div></td><td class=\"newtd2\"><div align=\"center\">" + countsl + "</div></td><td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bfbtype + " * 2\" height=\"11\"/>" + bfbtype + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KeFuList.aspx?tmp=\"+num+\"&Key=1&Fenlei=0\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td></tr>";
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
