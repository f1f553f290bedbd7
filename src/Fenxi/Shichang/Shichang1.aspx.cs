/*
 * Builds, on first load, the HTML for a breakdown of qp_crm_ScHuodong records by type and keeps it
 * in ViewState under showlb (table rows) and showjg (chart set elements). The session check runs
 * first, and Response.End stops the request when no username is stored. The grand total is counted
 * first. Then each qp_crm_DataFile row of type 27 is counted on its own, and its chart colour is
 * read from qp_crm_Fenxi by a running counter. Any exception stops the build silently and keeps
 * whatever was appended so far.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.Fenxi.Shichang
{
    public partial class Shichang1 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    try
                    {
                        string strsqlsum = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id";

                        // Joining with empty strings turns the count into text, so the zero test
                        // below compares strings.
                        string shuju_sy = "" + List.GetCount(strsqlsum) + "";

                        // With no records at all, only a placeholder row is stored and no per-type
                        // queries run. This also means the division further down never sees a zero
                        // total.
                        if (shuju_sy == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";

                        }
                        else
                        {
                            string sql = "select id,name from qp_crm_DataFile where type='27'  order by id asc";
                            // i starts at 1 and is increased before it is used. The first type in
                            // id order therefore looks up qp_crm_Fenxi id 2, the second id 3, and
                            // so on, so colours follow list position and not the type id.
                            int i=1;
                            SqlDataReader dr = List.GetList(sql);
                            while (dr.Read())
                            {
                                string sql1 = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where  A.LeiXing='" + dr["id"] + "'";
                                string shuju = "" + List.GetCount(sql1) + "";
                                i = i + 1;
                                // Types with no records get no chart entry but still get a table
                                // row below.
                                if (shuju != "0")
                                {
                                    string sql2 = "select  * from qp_crm_Fenxi  where id='" + i + "' order by id asc";
                                    SqlDataReader dr1 = List.GetList(sql2);
                                    if (dr1.Read())
                                    {
                                        // The chart entry carries the name with its count in
                                        // parentheses, the count as value, and the colour. If no
                                        // qp_crm_Fenxi row matches, the type is left out of the
                                        // chart.
                                        ViewState["showjg"] =ViewState["showjg"] + "<set name='" + dr["name"].ToString() + "(" + shuju + ")' value='" + shuju + "' color='" + dr1["color"].ToString() + "'/>";

                                    }
                                    dr1.Close();
                                }
                                // The share is rounded to two places before scaling. For example,
                                // 3 of 7 gives 0.428…, which rounds to 0.43 and becomes 43.00
                                // after multiplying by 100.
                                decimal w = decimal.Round(decimal.Parse(shuju) / decimal.Parse(shuju_sy), 2) * 100;
                                // Each row holds the name, the count, a bar image with the
                                // percentage, and a link. The link opens ScHuodongList.aspx in an
                                // 877x600 popup centred on the screen and passes the type id, with
                                // a random tmp value that makes each URL distinct.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + shuju + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + w + " * 2\" height=\"11\"/>" + w + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"ScHuodongList.aspx?tmp=\"+num+\"&Key=1&LeiXing=" + dr["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";


                            }
                            dr.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
