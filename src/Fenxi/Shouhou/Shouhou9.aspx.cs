/*
 * Builds a per-status report of service records for the customers the logged-in user oversees, on
 * first load only. A total count is taken first. When it is zero, one "no data" row is stored and
 * nothing else runs. Otherwise each type-7 entry of qp_crm_AllDataFile is counted in turn, and two
 * ViewState strings grow: chart set elements in showjg and HTML table rows in showlb. Any
 * exception is caught and dropped, so ViewState keeps whatever was built before it.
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

namespace mivetia.Fenxi.Shouhou
{
    public partial class Shouhou9 : System.Web.UI.Page
    {
 
        Db List = new Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing username in session ends here: the script sends the parent window to the
            // start page, and Response.End stops the request.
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
                        // Counts non-deleted customers' records whose customer Username appears in
                        // the comma-separated RyUsername list stored for this user as ZgUsername.
                        // Wrapping both sides in commas makes it a whole-item match, so bob
                        // matches ",ann,bob," but not ",bobby,".
                        String Sqlwhere = "select count(A.id) from  [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                        string count = "" + List.GetCount(Sqlwhere) + "";
                        if (count == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            String Sqlwhere1 = "" ;
                            Sqlwhere1 = "select id,name from qp_crm_AllDataFile where type='7' order by id asc";
                            // tmpshu is raised before each use, so the first status reads
                            // qp_crm_Fenxi row 2 and the second reads row 3; that row supplies the
                            // chart colour.
                            int tmpshu = 1;
                            SqlDataReader _dr1 = List.GetList(Sqlwhere1);
                            while (_dr1.Read())
                            {
                                // Same count as the total, narrowed to records whose Zhuangtai
                                // equals this status id.
                                string ssssss = "select count(A.id) from  [qp_crm_KeFu] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id inner join [qp_crm_DataFile] as [D] on [A].[Fangshi] = [D].id inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.Zhuangtai='" + _dr1["id"] + "'";
                                string tmpcount = "" + List.GetCount(ssssss) + "";

                                tmpshu = tmpshu + 1;

                                // Statuses with no records get no chart element but still get a
                                // table row.
                                if (tmpcount != "0")
                                {
                                    String Sqlwhere11 = "" + "select  * from qp_crm_Fenxi  where id='" + tmpshu + "' order by id asc";
                                    SqlDataReader _dr11 = List.GetList(Sqlwhere11);
                                    if (_dr11.Read())
                                    {
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + _dr1["name"].ToString() + "(" + tmpcount + ")' value='" + tmpcount + "' color='" + _dr11["color"].ToString() + "'/>";
                                    }
                                    _dr11.Close();
                                }
                                // Share of the total, rounded to two places and then scaled: 3 of
                                // 7 gives 0.4285…, rounded to 0.43, shown as 43.00. count is
                                // nonzero in this branch, so the division has a nonzero divisor.
                                decimal aaa = decimal.Round(decimal.Parse(tmpcount) / decimal.Parse(count), 2) * 100;

                                // The last cell opens KeFuList.aspx for this status with Key=3 in
                                // an 877 by 600 window centred on screen; the random tmp value
                                // makes each URL differ.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + _dr1["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + tmpcount + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + aaa + " * 2\" height=\"11\"/>" + aaa + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KeFuList.aspx?tmp=\"+num+\"&Key=3&Zhuangtai=" + _dr1["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            _dr1.Close(); 
                        } 
                    }
                    catch { }
                } 
            }
        }
    }
}
