/*
 * Builds a per-method breakdown of summed A.Jine payment amounts for the purchases visible to the
 * logged-in user, and stores the results as HTML fragments in ViewState. On the first load it
 * computes the grand total and, if that is not "0", queries each qp_crm_DataFile row of type '31'
 * and sums the payments whose A.Fangshi equals that row's id. Each non-zero method also becomes a
 * <set> element with a colour taken from qp_crm_Fenxi. Every method gets a table row with its
 * share as a percentage bar and a link that opens FuKuanJLlist.aspx.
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
    public class Caigou14 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        /// <summary>
        /// One helper instance serves every query on this page; each reader it returns is closed
        /// once its values are copied.
        /// </summary>
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session user gets an alert and a redirect of the parent window, and
            // Response.End stops the page before any query runs.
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
                        //总数
                        string countallssql;
                        // The CHARINDEX test wraps both the purchase's Username and the manager's
                        // RyUsername list in commas, so only whole entries match: for the list
                        // "a,bc", ",a,bc," contains ",bc," but not ",b,".
                        countallssql = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                        SqlDataReader readercounts = List.GetList(countallssql);
                        if (readercounts.Read())
                        {
                            // SUM over no matching rows comes back as DBNull, which ToString turns
                            // into "", so it is stored as "0".
                            if (readercounts["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0";
                            }
                            else
                            {
                                ViewState["countalls"] = readercounts["AllShuliang"].ToString();
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0";
                        }
                        readercounts.Close();

                        // Only the exact string "0" switches to the single "no data" row that
                        // spans all four columns.
                        if (ViewState["countalls"].ToString() == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string sqls;
                            string sqlss;
                            // Ascending id order fixes the row order and keeps it in step with the
                            // counter i, which picks each method's colour row.
                            sqls = "select id,name from qp_crm_DataFile where type='31'  order by id asc";
                            // i is incremented before its first use, so the first method reads
                            // colour row id 2, the second id 3, and so on.
                            int i = 1;
                            SqlDataReader readers = List.GetList(sqls);
                            while (readers.Read())
                            {
                                string countsql;
                                countsql = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.Fangshi='" + readers["id"] + "'";
                                SqlDataReader reader = List.GetList(countsql);

                                if (reader.Read())
                                {
                                    if (reader["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = reader["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                reader.Close();
                                i++;
                                // Methods with a zero sum get no chart element, but they still get
                                // a table row below.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    sqlss = "select  * from qp_crm_Fenxi  where id='" + i + "' order by id asc";
                                    SqlDataReader readewr = List.GetList(sqlss);
                                    if (readewr.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + readers["name"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + readewr["color"].ToString() + "'/>";
                                    }
                                    readewr.Close();
                                }

                                // Share of the total rounded to two places, then scaled: 250 of
                                // 1000 gives 0.25, shown as 25.00%.
                                decimal Jindu = decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;

                                // Any exception thrown while these rows are built is caught below,
                                // and the page keeps whatever HTML was already stored.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + readers["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + Jindu + " * 2\" height=\"11\"/>" + Jindu + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJLlist.aspx?tmp=\"+num+\"&Key=11&Fangshi=" + readers["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            readers.Close();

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
