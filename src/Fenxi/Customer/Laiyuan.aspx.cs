/*
 * Counts customers by source for the session user. It first counts qp_crm_Customer rows that are
 * not deleted and belong to a user listed in the comma-separated RyUsername of the qp_crm_JianKong
 * row keyed by the session user; a count of zero yields one no-data row. Otherwise it walks the
 * qp_crm_DataFile rows of type '7' in id order and counts customers whose LaiYuan equals each
 * row's id. Each source adds a chart entry and a percentage row to ViewState. A separate entry
 * follows for LaiYuan '0'. It runs only on the first request, and any error is swallowed.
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
namespace mivetia.Fenxi.Customer
{
    public partial class Laiyuan : System.Web.UI.Page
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
                        string gongsi = "select count(id) from qp_crm_Customer where IfDel=0  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                        // The count is turned into text so that it can be compared with "0" and
                        // parsed as the divisor below.
                        string zuzhi = "" + List.GetCount(gongsi) + "";

                        if (zuzhi == "0")
                        {

                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";


                        }
                        else
                        {
                            string sql1 = "select id,name from qp_crm_DataFile where type='7'  order by id asc"; //读出柱状图所要显示的数据
                            // Colour row index: it is incremented before each lookup, so sources
                            // take qp_crm_Fenxi rows 2, 3, 4… in id order, including sources with
                            // no customers.
                            int sum = 1;
                            SqlDataReader dr1 = List.GetList(sql1);
                            while (dr1.Read())
                            {

                                // Uses the same owner filter as the total, so each per-source
                                // count is part of that total.
                                string sql11 = "select count(id) from qp_crm_Customer where IfDel=0 and LaiYuan='" + dr1["id"].ToString() + "' and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                                string zuzhi1 = "" + List.GetCount(sql11) + "";
                                sum++;
                                // A source with no customers gets no chart entry but still a table
                                // row at 0%.
                                if (zuzhi1 != "0")
                                {
                                    string sql = "select  * from qp_crm_Fenxi   where id='" + sum + "' order by id asc";//查出图例格式形式
                                    SqlDataReader dr = List.GetList(sql);
                                    if (dr.Read())
                                    {
                                        // The set name carries the count in brackets, e.g.
                                        // name='source(4)' value='4'.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr1["name"].ToString() + "(" + zuzhi1 + ")' value='" + zuzhi1 + "' color='" + dr["color"].ToString() + "'/>";
                                    }
                                    dr.Close();
                                }

                                // Rounded to two places, then scaled: 3 of 7 is 0.428…, giving
                                // 0.43, shown as 43.00.
                                decimal bifen = decimal.Round(decimal.Parse(zuzhi1) / decimal.Parse(zuzhi), 2) * 100;
                                // The detail link passes the text "LaiYuan=<id>" to the
                                // client-side openfrom function.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr1["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + zuzhi1 + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bifen + " * 2\" height=\"11\"/>" + bifen + "%</td><td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('LaiYuan=" + dr1["id"].ToString() + "')\">详情</a></div></td> </tr>";
                            }

                            // Closed after the loop, since dr1 stays open while each count and
                            // colour lookup runs.
                            dr1.Close();





                            //显示未分类数据
                            string sql11wfl = "select count(id) from qp_crm_Customer where IfDel=0 and LaiYuan='0'  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                            // LaiYuan '0' is counted separately and gets a fixed colour instead of
                            // a qp_crm_Fenxi row. Unlike the loop, a zero count here adds neither
                            // a chart entry nor a table row.
                            string zuzhi1wfl = "" + List.GetCount(sql11wfl) + "";
                            if (zuzhi1wfl != "0")
                            {
                                // Same share formula against the same overall total as the source
                                // rows.
                                decimal bifen = decimal.Round(decimal.Parse(zuzhi1wfl) / decimal.Parse(zuzhi), 2) * 100;
                                ViewState["showjg"] = ViewState["showjg"] + "<set name='未分类(" + zuzhi1wfl + ")' value='" + zuzhi1wfl + "' color='#9999CC'/>";
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">未分类</div></td><td class=\"newtd2\"><div align=\"center\">" + zuzhi1wfl + "</div></td><td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bifen + " * 2\" height=\"11\"/>" + bifen + "%</td><td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('LaiYuan=0')\">详情</a></div></td> </tr>";
                            }








                        }


                    }
                    catch { }//此过程报错，跳过





                }

            }

        }
    }
}
