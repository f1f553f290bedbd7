/*
 * Builds a breakdown of qp_crm_JiHui records for the logged-in supervisor, grouped by the
 * qp_crm_AllDataFile categories of type 4 and matched on the Keneng column. Only records of
 * non-deleted customers whose owner appears in the supervisor's qp_crm_JianKong list are counted.
 * Page_Load first counts the overall total. It then counts each category and appends HTML table
 * rows to ViewState["showlb"] and chart set elements to ViewState["showjg"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Gengzong
{
    public class JiihuiKeneng : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal; null gives an
        /// empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否登录
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    // Any exception during the build is caught by the empty catch below, so the
                    // page shows whatever rows had been appended before it.
                    try
                    {
                        // CHARINDEX looks for ','+owner+',' inside ','+RyUsername+',' from the
                        // supervisor's qp_crm_JianKong row: with RyUsername a,b, owner b matches
                        // as ,b, while an owner ab would not match.
                        string b = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0";
                        string bg = "" + List.GetCount(b) + "";//统计统数量
                        //绑定数据
                        if (bg == "0")
                        {
                            this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string show = "select id,name from qp_crm_AllDataFile where type='4'  order by id asc";
                            // zcs is raised before each use, so the first category reads
                            // qp_crm_Fenxi row id 2, the second id 3, and so on; it follows the
                            // category's position, not its id.
                            int zcs = 1;
                            //绑定数据
                            SqlDataReader rs_show = List.GetList(show);
                            while (rs_show.Read())
                            {
                                string s1 = "select count(A.id) from  [qp_crm_JiHui] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Jieduan] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and A.Keneng='" + rs_show["id"] + "'";
                                string s2 = "" + List.GetCount(s1) + "";//统计统数量
                                zcs = zcs + 1;
                                // Categories with no records get no chart entry but still get a
                                // table row showing 0.
                                if (s2 != "0")
                                {
                                    string aw = "select  * from qp_crm_Fenxi  where id='" + zcs + "' order by id asc";
                                    SqlDataReader rsh = List.GetList(aw);
                                    if (rsh.Read())
                                    {
                                        // The colour comes from the qp_crm_Fenxi row for this
                                        // position; if that row is missing, no set element is
                                        // added. Percent signs in the name become the full-width
                                        // ％.
                                        this.ViewState["showjg"] += "<set name='" + rs_show["name"].ToString().Replace("%", "％") + "(" + s2 + ")' value='" + s2 + "' color='" + rsh["color"].ToString() + "'/>";
                                    }
                                    rsh.Close();
                                }
                                //百分比
                                decimal q = decimal.Round(decimal.Parse(s2) / decimal.Parse(bg), 2) * 100;
                                // q above is the ratio rounded to two places and then scaled, so 1
                                // of 3 gives 0.33 and then 33.00. The row shows the name, the
                                // count, a bar image and q%, plus a link that opens
                                // Jihui_list.aspx with Key=12 and the category id in a centred
                                // 877x600 window.
                                this.ViewState["showlb"] += "<tr><td class=\"newtd2\"><div align=\"center\">" + rs_show["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + s2 + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + q + " * 2\" height=\"11\"/>" + q + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick=" +
                                     "'var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Jihui_list.aspx?tmp=\"+num+\"&Key=12&Keneng=" + rs_show["id"] + "\", \"_blank\", " +
                                     "\"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,loc" +
                                     "ation=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                             }
                             // Each inner reader is closed within its own iteration; the outer
                             // category reader is closed once all categories are done.
                             rs_show.Close();
                        }
                    }
                    catch { }
                
                }
            }
        }

    }
}
