/*
 * Breaks down contract amounts (A.jine of non-deleted qp_crm_HeTong rows with non-deleted
 * customers) by user, for the users in the current user's RyUsername list in qp_crm_JianKong.
 * Page_Load reads the overall total as a formatted string into ViewState["countalls"] and stores a
 * no-data row when it is zero. Otherwise it reads each matching qp_crm_Username row, sums the
 * contracts of customers with that username, and appends a table row to ViewState["showlb"].
 * Non-zero sums with a colour row also add a set element to ViewState["showjg"]. Every percentage
 * divides by the total, so it must be read first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace mivetia.Fenxi.Hetong
{
    public class Hetong6 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no username in session, an alert script redirects the parent window and
            // Response.End stops the page before any query.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();

            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    try
                    {
                        // The inner join to qp_crm_DataFile on A.Fenlei leaves out contracts whose
                        // Fenlei has no matching row. The comma-wrapped CHARINDEX matches whole
                        // list entries only, e.g. ",wang," in ",li,wang,".
                        string sql = "select sum(A.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.IfDel=0";
                        SqlDataReader dr = List.GetList(sql);
                        if (dr.Read())
                        {
                            if (dr["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                // "{0:N}" adds group separators and two decimals, e.g. 12345.6
                                // becomes "12,345.60" in an en-US style culture; decimal.Parse
                                // later accepts the separators.
                                ViewState["countalls"] = string.Format("{0:N}", dr["AllShuliang"]);
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";

                        }
                        dr.Close();
                        // Both "0" and "0.00" are tested because the N format turns a zero sum
                        // into "0.00"; this also keeps the division below from dividing by zero.
                        if (ViewState["countalls"].ToString() == "0" || ViewState["countalls"].ToString() == "0.00")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // Users are chosen by the same comma-list test as the customers, so
                            // each row is a user the current user covers.
                            string sql1 = "select username,realname from qp_crm_Username where  CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 ";

                            // i is incremented before each colour lookup, so the first user reads
                            // qp_crm_Fenxi id 2, the second id 3, by position in the user list,
                            // with or without data.
                            int i = 1;

                            SqlDataReader dr1 = List.GetList(sql1);
                            while (dr1.Read())
                            {


                                // The total's filter plus C.username equal to this user, so each
                                // sum counts only that user's customers' contracts.
                                string sql2 = "select sum(A.jine) as AllShuliang from  [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.IfDel=0  and C.username='" + dr1["username"].ToString() + "' ";
                                SqlDataReader dr2 = List.GetList(sql2);
                                if (dr2.Read())
                                {
                                    if (dr2["AllShuliang"].ToString() == "")
                                    {
                                        // A NULL sum, when the user has no contracts, becomes "0".
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = dr2["AllShuliang"].ToString();
                                    }

                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                dr2.Close();
                                i=i+1;
                                // A user with a zero sum still gets a table row with 0% but no
                                // chart entry.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                 
                                    string sql3 = "select  * from qp_crm_Fenxi   where id='" + i + "' order by id asc";
                                    SqlDataReader dr3 = List.GetList(sql3);
                                    if (dr3.Read())
                                    {

                                        // The entry is labelled with realname and the amount in
                                        // brackets, e.g. 'X(500)' with value '500'.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr1["realname"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + dr3["color"].ToString() + "'/>";
                                    }
                                    dr3.Close();
                                }


                                // Example: 500 of a "2,000.00" total parses to 2000, gives 0.25,
                                // rounded to two places and times 100 gives 25.00.
                                decimal countss = decimal.Round((decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString())), 2) * 100;


                                // The detail link opens HetongList.aspx with Key=9 and this
                                // username in an 877×600 popup centred on screen; the random tmp
                                // makes each URL differ.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr1["realname"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + countss + " * 2\" height=\"11\"/>" + countss + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&Key=9&username=" + dr1["username"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";



                            }
                            dr1.Close();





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
