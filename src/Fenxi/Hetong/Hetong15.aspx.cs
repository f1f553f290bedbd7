/*
 * Builds a per-owner report of payment amounts for the logged-in supervisor. On the first load it
 * sums Jine over qp_crm_HuiKuanJL rows joined through qp_crm_HeTong to customers owned by users
 * under the supervisor in qp_crm_JianKong. It then sums each listed qp_crm_Username user's part,
 * adding chart <set> elements to ViewState["showjg"] and table rows to ViewState["showlb"]. The
 * total is stored formatted with group separators and must be parsed back for every share.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Hetong
{
    public partial class Hetong15 : System.Web.UI.Page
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
                // Only the first load runs the queries. Postbacks keep the HTML already stored in
                // ViewState.
                if (!this.Page.IsPostBack)
                {

                    // The empty catch ends the build on any exception, leaving ViewState as filled
                    // so far.
                    try
                    {

                        // There is no date filter, so every payment of every supervised customer
                        // counts toward the total.
                        string zixun = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0";
                        SqlDataReader zi = List.GetList(zixun);
                        if (zi.Read())
                        {
                            if (zi["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                // {0:N} adds group separators and two decimals, so 12345.6 is kept
                                // as 12,345.60 under an en-US style culture. An empty sum becomes
                                // 0.00 instead.
                                ViewState["countalls"] = string.Format("{0:N}", zi["AllShuliang"]);
                            }

                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";
                        }
                        zi.Close();



                        // Both "0" and "0.00" are checked because either path above writes a zero
                        // total as "0.00".
                        if (ViewState["countalls"].ToString() == "0" || ViewState["countalls"].ToString() == "0.00")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {

                            // Rows come from the supervisor's listed users, so a user with no
                            // payments still gets a 0% row but no chart entry.
                            string rentssql = "select username,realname from qp_crm_Username where  CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 ";
                            int id = 1;
                            SqlDataReader rentsr = List.GetList(rentssql);
                            while (rentsr.Read())
                            {
                                // The per-user sum keeps the same supervisor filter and adds
                                // C.username, so only that user's customers count. Unlike the
                                // total, the value is stored unformatted.
                                string countsql = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and  CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and C.username='" + rentsr["username"].ToString().Replace("'", "''") + "' ";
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
                                // id is raised for every user before the colour lookup, so the
                                // first user takes qp_crm_Fenxi row 2.
                                id = id + 1;
                             
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string fenxisq = "select  * from qp_crm_Fenxi   where id='" + id + "' order by id asc";
                                    SqlDataReader colorr = List.GetList(fenxisq);
                                    if (colorr.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + rentsr["realname"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + colorr["color"].ToString() + "'/>";
                                    }
                                    colorr.Close();
                                }

                                // Decimal.Parse accepts the group separators in countalls. For
                                // example, 1000 over 12,345.60 is about 0.081, which rounds to
                                // 0.08 and is shown as 8.00%.
                                Decimal p = Decimal.Round(Decimal.Parse(ViewState["counts"].ToString()) / Decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;

                                // The username is URL-encoded for the query string, then
                                // JavaScript-string encoded for the quoted window.open URL, then
                                // attribute-encoded for the onclick. The link opens HuiKuanJL.aspx
                                // with Key=10 in a centred popup.
                                ViewState["showlb"] = ViewState["showlb"] + @"<tr><td class=""newtd2""><div align=""center"">" + HttpUtility.HtmlEncode(rentsr["realname"].ToString()) + @"</div></td><td class=""newtd2""><div align=""center"">" + ViewState["counts"] + @"</div></td> <td align=left class=""newtd2""> <img src=""/images/bar2.gif"" width=""" + p + @" * 2"" height=""11""/>" + p + @"%</td><td class=""newtd2""><div align=""center""><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (""HuiKuanJL.aspx?tmp=""+num+""&Key=10&username=" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(rentsr["username"].ToString()))) + @""", ""_blank"", ""height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=""+loc_y+"",left=""+loc_x+"""")'>详情</a></div></td> </tr>";

                            }
                            rentsr.Close();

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
