/*
 * Breaks down the summed jine of non-deleted qp_crm_HeTong rows, limited to non-deleted customers
 * whose Username is listed for the session user in qp_crm_JianKong, across type-17 entries of
 * qp_crm_DataFile matched on Fenlei. The overall sum is kept in ViewState["countalls"] and each
 * entry's sum in ViewState["counts"], both as strings, with an empty SQL result turned into "0".
 * Each entry's share becomes a table row in ViewState["showlb"], and each non-zero sum becomes a
 * colored chart element in ViewState["showjg"]. The work runs only on the first load of a
 * logged-in session.
 */
using System;
using System.Data.SqlClient;
using System.Web;
namespace mivetia.Fenxi.Hetong
{
    public class Hetong11 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        #region page_load 页面开始加载
        /// <summary>
        /// 页面开始加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)//判断是否登陆
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the response after the alert script, so no sums are computed without a
                // session user.
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    // Any exception is swallowed by the empty catch, so the page keeps whatever
                    // rows were built before it.
                    try
                    {

                        string sqlstr = "";
                        // SUM over no matching rows returns NULL, which reads back as an empty
                        // string; the branch below maps that to "0".
                        sqlstr = "select sum(A.jine) as AllShuliang from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and A.IfDel=0";

                        SqlDataReader dr1 = List.GetList(sqlstr);
                        if (dr1.Read())
                        {
                            if (dr1["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0";
                            }
                            else
                            {
                                ViewState["countalls"] = dr1["AllShuliang"].ToString();

                            }
                        }
                        else
                        {
                            // This is reached only if the reader returns no row at all, and is
                            // treated the same as an empty sum.
                            ViewState["countalls"] = "0";
                        }
                        dr1.Close();

                        // Only the exact string "0" selects the no-data row here; that is the
                        // value stored above when no contract matched.
                        if (ViewState["countalls"].ToString() == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string s = "select id,name from qp_crm_DataFile where type='17'  order by id asc";
                            // aa is raised before use, so the first entry reads its color from
                            // qp_crm_Fenxi id 2, the second from id 3, and so on.
                            int aa = 1;

                            SqlDataReader dr = List.GetList(s);
                            while (dr.Read())
                            {

                                string sqlstr1 = "select sum(A.jine) as AllShuliang from [qp_crm_HeTong] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and A.IfDel=0 and A.Fenlei='" + dr["id"] + "'";


                                SqlDataReader dr1h = List.GetList(sqlstr1);
                                if (dr1h.Read())
                                {
                                    if (dr1h["AllShuliang"].ToString() == "")
                                    {
                                        // ViewState["counts"] is reused as scratch for each entry
                                        // and overwritten every pass, so it must be set here
                                        // before the chart and percentage steps read it.
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = dr1h["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                dr1h.Close();
                                aa = aa + 1;

                                // A zero sum adds no chart element, but the table row below is
                                // still written, with a 0 share.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string sqlx = "select  * from qp_crm_Fenxi  where id='" + aa + "' order by id asc";
                                    SqlDataReader drx = List.GetList(sqlx);
                                    if (drx.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr["name"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + drx["color"].ToString() + "'/>";

                                    }
                                    drx.Close();
                                }

                                // This is the share of the overall amount, rounded to two places
                                // and then scaled: 250 of 1000 gives 0.25, shown as 25.00.
                                decimal aaa = Decimal.Round(Decimal.Parse(ViewState["counts"].ToString()) / Decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;

                                // The link passes Key=23 and the entry id as Fenlei to
                                // HetongList.aspx; the amount column shows the summed text exactly
                                // as the database returned it.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + aaa + " * 2\" height=\"11\"/>" + aaa + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HetongList.aspx?tmp=\"+num+\"&Key=23&Fenlei=" + dr["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";

                            }
                            dr.Close();
                        }


                    }
                    catch
                    {
                    }
                }
            }

        }
        #endregion
    }

}
