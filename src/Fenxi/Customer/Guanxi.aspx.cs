/*
 * Builds markup for a breakdown of customers by grade, counting only customers visible to the
 * logged-in supervisor, and keeps it in ViewState["showjg"] and ViewState["showlb"]. On the first
 * request, Page_Load counts all visible customers. It then goes through each type-5 row of
 * qp_crm_DataFile, counts that grade, and appends a chart set entry and a table row with a
 * percentage bar. Customers with DengJi 0 are added last as a separate group. SqlText doubles
 * quotes in session values before they go into the inline SQL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace mivetia.Fenxi.Customer
{
    public class Guanxi : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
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
                    // Any exception in this block is swallowed, and whatever markup was built up
                    // to that point stays in view state.
                    try
                    {
                        // This total is the denominator for every percentage below. The
                        // comma-wrapped CHARINDEX filter limits the count to owners listed in the
                        // supervisor's RyUsername value.
                        string mysql = "select count(id) from qp_crm_Customer where IfDel=0  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0";
                        string num1 = "" + List.GetCount(mysql) + "";
                        // A zero total produces only the no-data row and skips the grade loop, so
                        // there is never a division by zero.
                        if (num1 == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string sqlstr = "select id,name from qp_crm_DataFile where type='5'  order by id asc";
                            // bishu is incremented before it is used, so the first grade reads
                            // qp_crm_Fenxi id 2, the second reads id 3, and so on. The chart
                            // colour therefore depends on the grade's position, not its id.
                            int bishu = 1;
                            SqlDataReader mydatareader = List.GetList(sqlstr);
                            while (mydatareader.Read())
                            {

                                // Counts visible, non-deleted customers whose DengJi equals this
                                // grade's id.
                                string ERPcom = "select count(id) from qp_crm_Customer where IfDel=0 and DengJi='" + mydatareader["id"].ToString() + "' and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0";
                                string num = "" + List.GetCount(ERPcom) + "";
                                bishu++;
                                // A grade with no customers gets no chart entry but still gets a
                                // table row showing 0.
                                if (num != "0")
                                {
                                    string s = "select  * from qp_crm_Fenxi   where id='" + bishu + "' order by id asc";
                                    SqlDataReader sdr = List.GetList(s);
                                    // If no qp_crm_Fenxi row has that id, the grade is left out of
                                    // the chart.
                                    if (sdr.Read())
                                    {
                                        // Adding to a null ViewState entry treats the null as an
                                        // empty string, so the first grade starts the set list.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + mydatareader["name"].ToString() + "(" + num + ")' value='" + num + "' color='" + sdr["color"].ToString() + "'/>";
                                    }
                                    sdr.Close();
                                }


                                // The ratio is rounded to two decimal places before it is scaled.
                                // For example, 7 of 30 gives 0.2333…, which rounds to 0.23 and is
                                // shown as 23.00.
                                decimal bfb = (decimal.Round(decimal.Parse(num) / decimal.Parse(num1), 2)) * 100;
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + mydatareader["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + num + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bfb + " * 2\" height=\"11\"/>" + bfb + "%</td><td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('DengJi=" + mydatareader["id"].ToString() + "')\">详情</a></div></td> </tr>";
                            }
                            mydatareader.Close();

                            // Customers whose DengJi is '0' belong to no type-5 grade, so they are
                            // counted separately after the loop.
                            string ERPcom2 = "select count(id) from qp_crm_Customer where IfDel=0 and DengJi='0'  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0";
                            string num2 = "" + List.GetCount(ERPcom2) + "";
                            // Unlike in the grade loop, a zero count here adds neither a chart
                            // entry nor a table row.
                            if (num2 != "0")
                            {
                                decimal bfb = (decimal.Round(decimal.Parse(num2) / decimal.Parse(num1), 2)) * 100;
                                // This group uses a fixed chart colour instead of one read from
                                // qp_crm_Fenxi.
                                ViewState["showjg"] = ViewState["showjg"] + "<set name='未分类(" + num2 + ")' value='" + num2 + "' color='#9999CC'/>";
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">未分类</div></td><td class=\"newtd2\"><div align=\"center\">" + num2 + "</div></td><td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bfb + " * 2\" height=\"11\"/>" + bfb + "%</td><td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('DengJi=0')\">详情</a></div></td> </tr>";


                            }

                        }
                    }
                    catch { }

                }
            }
        }

        /// <summary>
        /// Turns any object into text that can sit inside a quoted T-SQL literal by doubling single
        /// quotes; null gives an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
