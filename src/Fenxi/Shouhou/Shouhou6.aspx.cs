/*
 * Builds a per-category breakdown of complaint records for the customers the logged-in user
 * supervises, on the first request only. A total count decides what happens next: a zero total
 * gives a single no-data row, and any other total gives the full breakdown. The breakdown walks
 * every category of type 21 in id order and counts that category's complaints, then adds an
 * uncategorized row for Fenlei 0. Two ViewState strings collect the output by appending: "showjg"
 * gathers chart set elements and "showlb" gathers HTML table rows.
 */
using System;
using System.Data.SqlClient;


namespace mivetia.Fenxi.Shouhou
{
    public partial class Shouhou6 : System.Web.UI.Page
    {

        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every query below filters on the session user, so without one the response is ended
            // after a script that alerts and moves the parent window to the entry page.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }

            if (this.Page.IsPostBack == false)
            {
                try
                {
                    // Counts complaints whose customer is not deleted and whose Username appears
                    // in the comma-separated RyUsername list stored for the current user as
                    // ZgUsername. Wrapping both sides in commas forces whole-name matches: for the
                    // list "ann,bob", ",bob," is found in ",ann,bob," but ",bo," is not.
                    string sqlcount = "select count(A.id) from  [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                    string count1 = "" + List.GetCount(sqlcount) + "";
                    // With a zero total no category can have entries, and skipping the loop also
                    // keeps the percentage divisions below from dividing by zero.
                    if (count1 == "0")
                    {
                        this.ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                    }
                    else
                    {
                        string datass = "select id,name from qp_crm_DataFile where type='21'  order by id asc";
                        // l is incremented before its first use, so the first category reads the
                        // qp_crm_Fenxi row with id 2, the second reads id 3, and so on. Colors
                        // therefore pair with categories by position in id order, not by category
                        // id.
                        int l = 1;
                        SqlDataReader sel = List.GetList(datass);
                        while (sel.Read())
                        {
                            // Same filter as the total, narrowed to the category id from the outer
                            // reader.
                            string sqlcount1 = "select count(A.id) from  [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 and A.Fenlei='" + sel["id"] + "'";
                            string count = "" + List.GetCount(sqlcount1) + "";
                            l = l + 1;
                            // A category with no complaints still gets a table row, but it gets no
                            // chart entry and no color lookup.
                            if (count != "0")
                            {

                                string datass1 = "select  * from qp_crm_Fenxi  where id='" + l + "' order by id asc";
                                SqlDataReader sel1 = List.GetList(datass1);
                                // If no qp_crm_Fenxi row exists for this position, the category is
                                // left out of the chart but is still listed in the table.
                                if (sel1.Read())
                                {
                                    this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='" + sel["name"].ToString() + "(" + count + ")' value='" + count + "' color='" + sel1["color"].ToString() + "'/>";

                                }
                                sel1.Close();
                            }
                            // The share of the total is rounded to two places before scaling: 1 of
                            // 3 gives 0.3333, which rounds to 0.33, and times 100 gives 33.00.
                            decimal d = decimal.Round(decimal.Parse(count) / decimal.Parse(count1), 2) * 100;
                            // The row's link opens TousuList.aspx in a centered 877 by 600 popup,
                            // passing the category id as Fenlei and a random tmp value that makes
                            // each URL distinct.
                            this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + sel["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + count + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + d + " * 2\" height=\"11\"/>" + d + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"TousuList.aspx?tmp=\"+num+\"&Key=10&Fenlei=" + sel["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";

                        }
                        sel.Close();
                        // Complaints with Fenlei 0 are counted separately from the category loop.
                        // Unlike the category rows, they appear only when this count is nonzero.
                        string sqlcount3 = "select count(A.id) from  [qp_crm_TouSu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 and A.Fenlei='0'";
                        string count3 = "" + List.GetCount(sqlcount3) + "";
                        if (count3 != "0")
                        {
                            decimal d1 = decimal.Round(decimal.Parse(count3) / decimal.Parse(count1), 2) * 100;

                            this.ViewState["showjg"] = this.ViewState["showjg"] + "<set name='未分类(" + count3 + ")' value='" + count3 + "' color='#9999CC'/>";
                            this.ViewState["showlb"] = this.ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">未分类</div></td><td class=\"newtd2\"><div align=\"center\">" + count3 + "</div></td><td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + d1 + " * 2\" height=\"11\"/>" + d1 + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"TousuList.aspx?tmp=\"+num+\"&Key=10&Fenlei=0\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td></tr>";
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
