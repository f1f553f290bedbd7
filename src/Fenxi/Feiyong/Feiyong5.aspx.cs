/*
 * Builds an expense breakdown by category for the customers the signed-in user oversees. It counts
 * only expense rows with status '2' whose customer is not marked deleted. Page_Load first sums all
 * such amounts, then walks the qp_crm_DataFile rows of type '16' and sums each category with the
 * same filter. Results build up as HTML table rows in ViewState["showlb"] and as set elements in
 * ViewState["showjg"], with the grand total kept in ViewState["countalls"]. The work runs only on
 * the first request of a session that holds "username".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Feiyong
{
    public partial class Feiyong5 : System.Web.UI.Page
    {
        private Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断session的值是否为空
            if (Session["username"] == null)
            {
                //如果超时，直接跳转到主页面
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so none of the queries below run without a
                // user.
                Response.End();
            }
            else
            {
                // Postbacks skip the queries, and the ViewState strings built on the first load
                // travel with the page.
                if (!this.Page.IsPostBack)
                {
                    try
                    {
                        // Doubling single quotes lets the name sit inside the quoted SQL literals
                        // below.
                        string safeUsername = Session["username"].ToString().Replace("'", "''");
                        // The CHARINDEX test wraps both the customer's Username and the
                        // supervisor's comma-separated RyUsername list in commas, so only whole
                        // entries match. With the list "ab,abc", the Username "ab" finds ",ab,",
                        // but "a" finds nothing.
                        string sqlStr = "select sum(A.jine) as AllShuliang from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where A.Zhuangtai='2' and C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + safeUsername + "')+',') > 0";
                        SqlDataReader drr = List.GetList(sqlStr);
                        if (drr.Read())
                        {
                            // A SUM over no rows comes back as DBNull, which prints as an empty
                            // string, so it is stored as "0".
                            if (drr["AllShuliang"].ToString() == "")
                            {
                                this.ViewState["countalls"] = "0";
                            }
                            else { this.ViewState["countalls"] = drr["AllShuliang"].ToString(); }
                        }
                        else { this.ViewState["countalls"] = "0"; }
                        drr.Close();
                        //判断为零
                        if (this.ViewState["countalls"].ToString() == "0")
                        {
                            // With a zero total the category loop is skipped, which also keeps the
                            // percentage step below from dividing by zero.
                            this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string strss = "select id,name from qp_crm_DataFile where type='16'  order by id asc";
                            // aaaa picks the colour row of qp_crm_Fenxi by position, not by
                            // category id. It is raised before each lookup, so the first category
                            // reads id 2 and the second reads id 3.
                            int aaaa = 1;
                            SqlDataReader dr = List.GetList(strss);
                            while (dr.Read())
                            {
                                // Uses the same filter as the grand total, narrowed to this
                                // category's id.
                                string sqlStr7 = "select sum(A.jine) as AllShuliang from [qp_crm_FeiYong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Leibie] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where A.Zhuangtai='2' and C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + safeUsername + "')+',') > 0 and A.Leibie='" + dr["id"].ToString().Replace("'", "''") + "'";
                                SqlDataReader dr7 = List.GetList(sqlStr7);

                                if (dr7.Read())
                                {
                                    if (dr7["AllShuliang"].ToString() == "")
                                    {
                                        this.ViewState["counts"] = "0";
                                    }
                                    else { this.ViewState["counts"] = dr7["AllShuliang"].ToString(); }
                                }
                                else { this.ViewState["counts"] = "0"; }
                                dr7.Close();
                                aaaa = aaaa + 1;
                                // Only categories with a nonzero sum get a chart entry, but every
                                // category still gets a table row below.
                                if (this.ViewState["counts"].ToString() != "0")
                                {
                                    // If no qp_crm_Fenxi row has this id, the category is left out
                                    // of the chart.
                                    string sqlstyle = "select  * from qp_crm_Fenxi  where id='" + aaaa + "' order by id asc";
                                    SqlDataReader drstyle = List.GetList(sqlstyle);
                                    if (drstyle.Read())
                                    {
                                        this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='" + dr["name"].ToString() + "(" + this.ViewState["counts"] + ")' value='" + this.ViewState["counts"] + "' color='" + drstyle["color"].ToString() + "'/>";
                                    }//if (drstyle.Read())
                                    drstyle.Close();
                                }
                                // The share of the total is rounded to two decimals and then
                                // scaled to a percent. For example, 100 of 300 gives 0.3333, which
                                // rounds to 0.33 and is shown as 33.00.
                                decimal bili = decimal.Round(decimal.Parse(this.ViewState["counts"].ToString()) / decimal.Parse(this.ViewState["countalls"].ToString()), 2) * 100;
                                // The details link opens FeiyongList.aspx in an 877 by 600 window
                                // centred on the screen, passing Key=8 and the category id. The
                                // random tmp value changes the URL on each click.
                                this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + this.ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bili + " * 2\" height=\"11\"/>" + bili + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FeiyongList.aspx?tmp=\"+num+\"&Key=8&Leibie=" + dr["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }//while (dr.Read())
                            dr.Close();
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
