/*
 * Builds a per-user breakdown of purchase amounts for the session user. It first sums Jine over
 * qp_crm_CaiGou rows that are not deleted, have a matching qp_crm_DataFile category, have a
 * supplier that is not deleted, and belong to a user listed in the comma-separated RyUsername of
 * the qp_crm_JianKong row keyed by the session user. A zero total yields a single no-data row.
 * Otherwise each listed user is summed with the same filters. Each user adds a chart set entry to
 * ViewState["showjg"] and a percentage row to ViewState["showlb"]. Everything runs on the first
 * request only, inside a try whose catch drops any error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou6 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();//实例化类

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                if (!Page.IsPostBack)
                {
                    try
                    {
                        // The inner join on Fenlei drops any purchase whose Fenlei has no
                        // qp_crm_DataFile row. The comma wrapping in CHARINDEX makes only whole
                        // names match: ",cd," is found in ",ab,cd,", but ",c," is not.
                        string sql2 = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                        SqlDataReader dr2 = List.GetList(sql2);
                        if (dr2.Read())
                        {

                            // A NULL SUM, from no matching rows, reads as an empty string and
                            // becomes "0.00".
                            if (dr2["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                // N formatting gives two decimals and group separators, e.g.
                                // "12,345.50"; the share calculation parses this text back to a
                                // decimal.
                                ViewState["countalls"] = string.Format("{0:N}", dr2["AllShuliang"]);

                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";
                        }

                        dr2.Close();

                        // A zero total is recognised only by the exact text "0.00", which both
                        // fallback branches store.
                        if (ViewState["countalls"].ToString() == "0.00")
                        {

                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";


                        }
                        else
                        {
                            string sql1 = "select username,realname from qp_crm_Username where  CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 "; //读出柱状图所要显示的数据
                            // Colour row index: it is incremented before each lookup, so users
                            // take qp_crm_Fenxi rows 2, 3, 4… in reader order, whether or not
                            // their amount is zero.
                            int sum = 1;
                            SqlDataReader dr1 = List.GetList(sql1);
                            while (dr1.Read())
                            {

                                string sql22 = "select sum(A.Jine) as AllShuliang from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0  and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0  and A.username='" + List.GetFormatStr(dr1["username"].ToString()) + "' ";
                                SqlDataReader dr22 = List.GetList(sql22);
                                if (dr22.Read())
                                {
                                    if (dr22["AllShuliang"].ToString() == "")
                                    {
                                        // A user with no purchases gets "0": no chart entry, but
                                        // still a table row at 0%.
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = dr22["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                dr22.Close();


                                sum++;
                                // Only non-zero amounts reach the chart; the table row below is
                                // added either way.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string sql = "select  * from qp_crm_Fenxi   where id='" + sum + "' order by id asc";//查出图例格式形式
                                    SqlDataReader dr = List.GetList(sql);
                                    if (dr.Read())
                                    {
                                        // One set element per user, e.g. name='realname(250)'
                                        // value='250' with that row's colour; a missing colour row
                                        // leaves the user out of the chart.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr1["realname"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + dr["color"].ToString() + "'/>";
                                    }
                                    dr.Close();


                                }

                                // The ratio is rounded to two places, then scaled: 250 of 1,000.00
                                // gives 25.00; 2 of 3 gives 0.67, shown as 67.00.
                                decimal bifen = decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;


                                // The name is HTML-encoded for the cell and the username
                                // URL-encoded for the detail link. The link opens Caigoulist.aspx
                                // with Key=6 in a centred 877×600 window, with a random tmp value
                                // in each URL.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + HttpUtility.HtmlEncode(dr1["realname"].ToString()) + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bifen + " * 2\" height=\"11\"/>" + bifen + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Caigoulist.aspx?tmp=\"+num+\"&Key=6&username=" + HttpUtility.UrlEncode(dr1["username"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";

                            }






                            // Closed after the loop, so this reader stays open while the inner
                            // readers run.
                            dr1.Close();




                        }


                    }
                    catch { }//此过程报错，跳过


                }


            }


        }
    }
}
