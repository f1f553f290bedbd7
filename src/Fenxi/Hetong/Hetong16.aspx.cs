/*
 * Sums A.Jine over qp_crm_HuiKuanJL rows for non-deleted customers that the signed-in user is
 * linked to through qp_crm_JianKong, then breaks that total down by each type-31 entry of
 * qp_crm_DataFile, matched on A.Fangshi. Page_Load first stores the grand total in ViewState
 * "countalls". When the total is "0" it stores a single no-data table row. Otherwise it loops over
 * the types, sums each one, and appends a chart <set> element to ViewState "showjg" and a table
 * row with amount, percentage and a detail link to ViewState "showlb". The results are passed on
 * only as these ViewState strings.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Hetong
{
    public class Hetong16 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        //引用通用类
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            //当session失效，返回登陆页面
            if (Session["username"] == null)
            {
                // The script alerts and sends the parent window to /main_d.aspx, and Response.End
                // stops the page, so nothing below runs without a session user.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // The figures are computed only on the first request; on postbacks the ViewState
            // strings built here are kept as they are.
            if (!this.Page.IsPostBack)
            {
                // Any exception during the queries is swallowed, so the page renders with whatever
                // ViewState strings were set up to that point.
                try
                {
                    // Both C.Username and the comma-separated RyUsername list are wrapped in
                    // commas, so only whole names match: for a list "ab,cd", ",cd," is found but
                    // ",c," is not.
                    string sqr = "" + "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0" + "";

                    SqlDataReader result;
                    result = List.GetList(sqr);
                    if (result.Read())
                    {
                        // A SUM over no rows is NULL, which reads back as DBNull whose ToString is
                        // empty, so it is stored as "0".
                        if (result["AllShuliang"].ToString() == "")
                        {
                            ViewState["countalls"] = "0";
                        }
                        else
                        {
                            ViewState["countalls"] = result["AllShuliang"].ToString();
                        }
                    }
                    else
                    {
                        ViewState["countalls"] = "0";
                    }
                    result.Close();

                    if (ViewState["countalls"].ToString() == "0")
                    {
                        ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                    }
                    else
                    {
                        //取出所有类型
                        string sql = "" + "select id,name from qp_crm_DataFile where type='31'  order by id asc";
                        // i starts at 1 and is raised before each color lookup, so the first type
                        // reads qp_crm_Fenxi row 2, the second row 3, and so on.
                        int i = 1;
                        SqlDataReader reader;
                        reader = List.GetList(sql);
                        while (reader.Read())
                        {
                            //统计所有的数据
                            string sql2 = "" + "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 and A.Fangshi='" + reader["id"] + "'" + "";
                            SqlDataReader result2;
                            result2 = List.GetList(sql2);
                            if (result2.Read())
                            {
                                if (result2["AllShuliang"].ToString() == "")
                                {
                                    ViewState["counts"] = "0";
                                }
                                else
                                {
                                    ViewState["counts"] = result2["AllShuliang"].ToString();
                                }
                            }
                            else
                            {
                                ViewState["counts"] = "0";
                            }
                            result2.Close();

                            i++;
                            // A type with no amount gets no chart <set> entry, but it still gets a
                            // table row below showing 0%.
                            if (ViewState["counts"].ToString() != "0")
                            {
                                //统计出每种类型所对应的数据值
                                string sql3 = "" + "select  * from qp_crm_Fenxi  where id='" + i + "' order by id asc";
                                SqlDataReader result3;
                                result3 = List.GetList(sql3);
                                if (result3.Read())
                                {
                                    // ViewState "showjg" starts null, and concatenating null adds
                                    // nothing, so the first <set> begins the string; each label
                                    // carries its amount, e.g. name(250).
                                    ViewState["showjg"] = ViewState["showjg"] + "<set name='" + reader["name"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + result3["color"].ToString() + "'/>";
                                }
                                result3.Close();
                            }

                            // Share of the grand total, rounded to two decimals and then scaled:
                            // 250 of 1000 gives 0.25, so bilv is 25.00.
                            decimal bilv = Decimal.Round((Decimal.Parse(ViewState["counts"].ToString()) / Decimal.Parse(ViewState["countalls"].ToString())), 2) * 100;


                            // Each row holds the type name, its amount, a bar image and the
                            // percentage, plus a link that opens HuiKuanJL.aspx with Key=11 and
                            // this type's id as Fangshi in an 877x600 window centered on the
                            // screen; Math.random() in tmp makes each URL distinct.
                            ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + reader["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bilv + " * 2\" height=\"11\"/>" + bilv + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJL.aspx?tmp=\"+num+\"&Key=11&Fangshi=" + reader["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                        }
                        reader.Close();
                    }
                }
                catch { }
            }
        }


    }
}
