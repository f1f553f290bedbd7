/*
 * Builds a per-owner customer report for the logged-in supervisor. It counts undeleted
 * qp_crm_Customer rows owned by users listed under the supervisor in qp_crm_JianKong. Then, for
 * each listed qp_crm_Username row, it counts that user's customers, adding a chart <set> to
 * ViewState["showjg"] and a table row to ViewState["showlb"]. Customers with an empty username are
 * added last as an unclassified row. Each detail link calls openfrom with a username parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Customer
{
    public partial class Yongyouren : System.Web.UI.Page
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
                if (!this.Page.IsPostBack)
                {

                    // The empty catch ends the build on any exception, and the page shows whatever
                    // ViewState holds so far.
                    try
                    {

                        // This total covers all supervised users' customers. It chooses the
                        // no-data row and is the divisor for every share below.
                        string zixun = "select count(id) from qp_crm_Customer where IfDel=0  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0";
                        string zi = "" + List.GetCount(zixun) + "";
                        if (zi == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // Users are taken from qp_crm_Username with the same comma-wrapped
                            // RyUsername match. Each listed user with an account gets a row, even
                            // one with no customers.
                            string rentssql = "select username,realname from qp_crm_Username where  CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 ";
                            // id is raised for every user before the colour lookup, so the first
                            // user takes qp_crm_Fenxi row 2 and the next row 3, whether or not
                            // earlier users had customers.
                            int id = 1;
                            SqlDataReader rentsr = List.GetList(rentssql);
                            while (rentsr.Read())
                            {
                                string countsql = "select count(id) from qp_crm_Customer where IfDel=0 and username='" + rentsr["username"].ToString().Replace("'", "''") + "' and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0";
                                string counts = "" + List.GetCount(countsql) + "";
                                id = id + 1;
                                // Users with no customers get no chart entry but still get a 0%
                                // row.
                                if (counts != "0")
                                {
                                    string fenxisq = "select  * from qp_crm_Fenxi   where id='" + id + "' order by id asc";
                                    SqlDataReader colorr = List.GetList(fenxisq);
                                    if (colorr.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + rentsr["realname"].ToString() + "(" + counts + ")' value='" + counts + "' color='" + colorr["color"].ToString() + "'/>";
                                    }
                                    colorr.Close();
                                }

                                // The share is rounded to two places and then scaled: 2 customers
                                // of 8 give 0.25, shown as 25.00%.
                                Decimal p = Decimal.Round(Decimal.Parse(counts) / Decimal.Parse(zi), 2) * 100;

                                // The name is HTML-encoded for the cell. The username in the link
                                // is JavaScript-string encoded for the quoted openfrom argument,
                                // then attribute-encoded because it sits inside the double-quoted
                                // onclick.
                                ViewState["showlb"] = ViewState["showlb"] + @"<tr><td class=""newtd2""><div align=""center"">" + HttpUtility.HtmlEncode(rentsr["realname"].ToString()) + @"</div></td><td class=""newtd2""><div align=""center"">" + counts + @"</div></td> <td align=left class=""newtd2""> <img src=""/images/bar2.gif"" width=""" + p + @" * 2"" height=""11""/>" + p + @"%</td><td class=""newtd2""><div align=""center""><a href=""javascript:void(0)"" onclick=""openfrom('username=" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(rentsr["username"].ToString())) + @"')"">详情</a></div></td> </tr>";

                            }
                            rentsr.Close();


                            // Customers with an empty username must still pass the supervisor list
                            // test before they are counted as unclassified.
                            string zixun2 = "select count(id) from qp_crm_Customer where IfDel=0 and username=''  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0";
                            string zi2 = "" + List.GetCount(zixun2) + "";
                            // The unclassified row is added only when such customers exist. It
                            // uses a fixed #9999CC chart colour, and its link passes username=0.
                            if (zi2 != "0")
                            {
                                Decimal p = Decimal.Round(Decimal.Parse(zi2) / Decimal.Parse(zi), 2) * 100;
                                ViewState["showjg"] = ViewState["showjg"] + "<set name='未分类(" + zi2 + ")' value='" + zi2 + "' color='#9999CC'/>";

                                ViewState["showlb"] = ViewState["showlb"] + @"<tr><td class=""newtd2""><div align=""center"">未分类</div></td><td class=""newtd2""><div align=""center"">" + zi2 + @"</div></td><td align=left class=""newtd2""> <img src=""/images/bar2.gif"" width=""" + p + @" * 2"" height=""11""/>" + p + @"%</td><td class=""newtd2""><div align=""center""><a href=""javascript:void(0)"" onclick=""openfrom('username=0')"">详情</a></div></td> </tr>";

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
