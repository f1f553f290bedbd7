/*
 * Reports Jine totals per month for the SYear/SMonth to EYear/EMonth range in the query string. It
 * sums qp_crm_FuKuanJH rows joined to their qp_crm_CaiGou rows and to qp_crm_GongyinShang rows
 * with IfDel 0, and counts only purchases whose Username is listed for the session user in
 * qp_crm_JianKong. Page_Load first sums the whole range. A zero total stores a single no-data row;
 * otherwise it walks the months in qp_crm_FenxiMonth, sums each one, and appends a chart element
 * and a table row with its share to ViewState["showjg"] and ViewState["showlb"]. SqlText doubles
 * single quotes in values put into SQL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou16List : System.Web.UI.Page
    {
        #region 方法声明类
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否登陆
            if (Session["username"] == null)
            {
                // The script sends the parent frame to the start page, and Response.End stops the
                // page before any query runs.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                try
                {
                    //开始时间
                    ViewState["Starttime"] = "" + Request.QueryString["SYear"].ToString() + "-" + Request.QueryString["SMonth"].ToString() + "-01";
                    //结束时间
                    ViewState["Endtime"] = "" + DateTime.Parse("" + Request.QueryString["EYear"].ToString() + "-" + Request.QueryString["EMonth"].ToString() + "-01").AddMonths(1).AddDays(-1) + "";

                    string sqlquereuys;
                    // The CHARINDEX test wraps both the purchase Username and the RyUsername list
                    // in commas, so only whole entries match: with the list "ab,abc", ",ab," is
                    // found in ",ab,abc," but ",a," is not. The two datediff terms also take rows
                    // on the start or end day whose time lies after the midnight that the between
                    // bounds carry.
                    sqlquereuys = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and ((HuikuanRq between '" + SqlText(ViewState["Starttime"]) + "'and  '" + SqlText(ViewState["Endtime"]) + "') or datediff(dd,HuikuanRq,'" + SqlText(ViewState["Starttime"]) + "')=0 or datediff(dd,HuikuanRq,'" + SqlText(ViewState["Endtime"]) + "')=0)";
                    
                    System.Data.SqlClient.SqlDataReader RydrShuliang = List.GetList(sqlquereuys);
                    if (RydrShuliang.Read())
                    {
                        // A SUM over no rows is NULL, which the reader turns into an empty string,
                        // so that case and a missing row both become 0.00.
                        if (RydrShuliang["AllShuliang"].ToString() == "")
                        {
                            ViewState["countalls"] = "0.00";
                        }
                        else
                        {
                            // {0:N} adds group separators and two decimals, for example 1234.5
                            // becomes "1,234.50" in an en-US culture. The later Decimal.Parse
                            // accepts this form.
                            ViewState["countalls"] = string.Format("{0:N}", RydrShuliang["AllShuliang"]);
                        }
                    }
                    else
                    {
                        ViewState["countalls"] = "0.00";
                    }
                    RydrShuliang.Close();

                    // Both zero branches store the exact text 0.00, and a zero sum formats the
                    // same way. Skipping the month loop here means the share below never divides
                    // by a zero total.
                    if (ViewState["countalls"].ToString() == "0.00")
                    {
                        ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                    }
                    else
                    {
                        string sql1;
                        // Takes the qp_crm_FenxiMonth rows whose ids lie between the ids of the
                        // start and end months, in id order. The months therefore come out in
                        // calendar order only if the ids rise with the months.
                        sql1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + SqlText(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + SqlText(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                        // i starts at 1 and is raised before it is used, so the first month reads
                        // the qp_crm_Fenxi row with id 2, the second id 3, and so on.
                        int i = 1;
                        System.Data.SqlClient.SqlDataReader RyList = List.GetList(sql1);
                        while (RyList.Read())
                        {
                            string sqlcjjhlist;
                            // Same filter as the range total, but for one ProYear/ProMonth,
                            // matched through Year and Month of HuikuanRq instead of day bounds.
                            sqlcjjhlist = "select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJH] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + SqlText(Session["username"]) + "')+',') > 0 and Year(HuikuanRq)='" + RyList["ProYear"] + "' and  Month(HuikuanRq)='" + RyList["ProMonth"] + "' ";
                            
                            RydrShuliang = List.GetList(sqlcjjhlist);
                            if (RydrShuliang.Read())
                            {
                                if (RydrShuliang["AllShuliang"].ToString() == "")
                                {
                                    ViewState["counts"] = "0";
                                }
                                else
                                {
                                    ViewState["counts"] = RydrShuliang["AllShuliang"].ToString();
                                }
                            }
                            else
                            {
                                ViewState["counts"] = "0";
                            }
                            RydrShuliang.Close();
                            i = i + 1;
                            // A month with no amount gets no chart element but still gets a table
                            // row below.
                            if (ViewState["counts"].ToString() != "0")
                            {
                                string stra;
                                // The color column of this row sets the colour of the month's
                                // chart element.
                                stra = "select  * from qp_crm_Fenxi  where id='" + i + "' order by id asc";
                                System.Data.SqlClient.SqlDataReader RyLista = List.GetList(stra);
                                if (RyLista.Read())
                                {
                                    //图形报表
                                    ViewState["showjg"] += "<set name='" + RyList["ProYear"].ToString() + "年" + RyList["ProMonth"].ToString() + "月(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + RyLista["color"].ToString() + "'/>";
                                }
                                RyLista.Close();
                            }


                            decimal bilis;
                            // Share of the range total, rounded to two places and then scaled to a
                            // percentage. Counts 250 and countalls "1,000.00" give 0.25, shown as
                            // 25.00%.
                            bilis = Decimal.Round(Decimal.Parse(ViewState["counts"].ToString()) / Decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;

                            //列表展示
                            ViewState["showlb"] += "<tr><td class=\"newtd2\"><div align=\"center\">" + RyList["ProYear"].ToString() + "年" + RyList["ProMonth"].ToString() + "月</div></td>" + "<td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"].ToString() + "</div></td>" + " <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + bilis + " * 2\" height=\"11\"/>" + bilis + "%</td>" + "<td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJH.aspx?tmp=\"+num+\"&Key=1&Year=" + RyList["ProYear"] + "&Month=" + RyList["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                        }
                        RyList.Close();
                    }
                }
                catch { }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Caigou16.aspx");
        }

        //SQL文本转义
        private static string SqlText(object value)
        {
            // Doubles each single quote so the value stays inside one SQL string literal: it's
            // becomes it''s. Null gives an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
