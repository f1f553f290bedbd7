/*
 * Builds a breakdown of visible customers by credit grade (XinYongDj), only on the first request.
 * The session user's visibility filter is checked first, and the total customer count becomes the
 * divisor. Each type '2' entry of qp_crm_AllDataFile is then counted in id order. Each entry adds
 * a percentage row to ViewState["showlb"] and, when non-zero, a coloured <set> element to
 * ViewState["showjg"]. Customers graded '0' are added at the end under a fixed colour.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Customer
{
    public class Xinyong : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        /// <summary>
        /// All queries go through this helper. Readers from GetList stay open until they are closed
        /// explicitly.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session username ends the response after the timeout script, so nothing
            // below runs.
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
                        // The session user's row in qp_crm_JianKong holds a comma-separated
                        // RyUsername list. A customer counts only if its Username is one whole
                        // item of that list, e.g. 'li' matches ',wang,li,' but not ',lisa,'.
                        string rsscountfrom = "select count(id) from qp_crm_Customer where IfDel=0  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                        string bcount = "" + List.GetCount(rsscountfrom) + "";
                        // Stopping at a zero total keeps the percentage division below from
                        // running with a zero divisor.
                        if (bcount == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string sql = "select id,name from qp_crm_AllDataFile where type='2'  order by id asc";
                            // The counter starts at 1 and is raised before each use. Grade entries
                            // therefore take their colours from qp_crm_Fenxi ids 2, 3, 4 … in the
                            // order the grades are read.
                            int b = 1;
                            SqlDataReader dr = List.GetList(sql);
                            while (dr.Read())
                            {
                                string rsscountfrom2 = "select count(id) from qp_crm_Customer where IfDel=0 and XinYongDj='" + dr["id"].ToString() + "' and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                                string bcount2 = "" + List.GetCount(rsscountfrom2) + "";
                                b++;
                                // Zero-count grades get no chart element, but they still get a
                                // table row showing 0 and 0.00%.
                                if (bcount2 != "0")
                                {
                                    string rsscountfrom0 = "select  * from qp_crm_Fenxi   where id='" + b + "' order by id asc";
                                    SqlDataReader dr2 = List.GetList(rsscountfrom0);
                                    if (dr2.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr["name"].ToString() + "(" + bcount2 + ")' value='" + bcount2 + "' color='" + dr2["color"].ToString() + "'/>";
                                    }
                                    dr2.Close();
                                }
                                // The ratio is rounded to two places before being multiplied by
                                // 100. For example, 5 of 12 gives 0.4166…, which becomes 0.42 and
                                // then 42.00.
                                decimal bai = decimal.Round(decimal.Parse(bcount2) / decimal.Parse(bcount), 2) * 100;
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + bcount2 + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bai + " * 2\" height=\"11\"/>" + bai + "%</td><td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('XinYongDj=" + dr["id"].ToString() + "')\">详情</a></div></td> </tr>";

                            }
                            // The outer reader is closed only after the loop. Each colour reader
                            // inside the loop is closed on every pass.
                            dr.Close();



                            // Grade '0' customers are counted separately with the same visibility
                            // filter and shown as uncategorised. If the query throws anywhere, the
                            // empty catch leaves whatever fragments were already appended.
                            string rsscountfrom1 = "select count(id) from qp_crm_Customer where IfDel=0 and XinYongDj='0'  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                            string bcount1 = "" + List.GetCount(rsscountfrom1) + "";
                            if (bcount1 != "0")
                            {
                                decimal b2 = decimal.Round(decimal.Parse(bcount1) / decimal.Parse(bcount), 2) * 100;
                                ViewState["showjg"] = ViewState["showjg"] + "<set name='未分类(" + bcount1 + ")' value='" + bcount1 + "' color='#9999CC'/>";
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">未分类</div></td><td class=\"newtd2\"><div align=\"center\">" + bcount1 + "</div></td><td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + b2 + " * 2\" height=\"11\"/>" + b2 + "%</td><td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('XinYongDj=0')\">详情</a></div></td> </tr>";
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
