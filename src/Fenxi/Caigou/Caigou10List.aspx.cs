/*
 * Summarizes payment-record amounts (Jine in qp_crm_FuKuanJL) by month for a year/month range
 * given in the query string. It counts only purchases whose supplier is not deleted and whose
 * Username appears in the RyUsername list of the session user's qp_crm_JianKong row. Page_Load
 * first sums the whole range. If that total is nonzero, it walks the qp_crm_FenxiMonth rows inside
 * the range, sums each month, and appends HTML table rows to ViewState["showlb"] and chart set
 * elements to ViewState["showjg"]. Button2 leaves for Caigou10.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou10List : System.Web.UI.Page
    {
        /// <summary>
        /// Shared query helper; each GetList reader below is read and then closed before the next
        /// step that depends on it.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user, a script alert is written, the parent window is sent away,
            // and the response ends.
            if (Session["username"]==null){Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>"); Response.End();}else
            {
                // The strings are built only on first load; postbacks rely on the values already
                // kept in ViewState.
                if (!IsPostBack)
                {
                    try
                    {
                        // Quotes are doubled because every value is concatenated into SQL string
                        // literals.
                        string username = Session["username"].ToString().Replace("'", "''");
                        // A missing parameter makes ToString throw, and the empty catch then
                        // leaves the page with no rows.
                        string sYear = Request.QueryString["SYear"].ToString().Replace("'", "''");
                        string sMonth = Request.QueryString["SMonth"].ToString().Replace("'", "''");
                        string eYear = Request.QueryString["EYear"].ToString().Replace("'", "''");
                        string eMonth = Request.QueryString["EMonth"].ToString().Replace("'", "''");

                        this.ViewState["Starttime"] = "" +  sYear + "" + "-" + sMonth + "" + "-01";
                        this.ViewState["Endtime"] = "" +  eYear + "" + "-" + eMonth + "" + "-01";
                        // Turns the first of the end month into its last day: month 2 becomes the
                        // 1st of month 3, minus one day. The result is stored with
                        // DateTime.ToString, so it carries a time part.
                        DateTime end_d = DateTime.Parse(ViewState["Endtime"].ToString());
                        end_d = end_d.AddMonths(1);
                        this.ViewState["Endtime"] = "" +  end_d.AddDays(-1) + "" + "";

                        // BETWEEN plus the two datediff checks make both boundary days count even
                        // when HuikuanRq has a time of day.
                        string countalls="select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='"+username+"')+',') > 0 and ((HuikuanRq between '"+ViewState["Starttime"]+"'"+"and  '"+ViewState["Endtime"]+"')"+" or datediff(dd,HuikuanRq,'"+ViewState["Starttime"]+"')=0 "+" or datediff(dd,HuikuanRq,'"+ViewState["Endtime"]+"')=0)";
                        SqlDataReader countall=List.GetList(countalls);
                        // SUM over no rows still returns one NULL row, whose ToString is "", so
                        // that case also becomes "0.00".
                        if(countall.Read())
                        {
                            if(countall["AllShuliang"].ToString()=="")
                            {
                                ViewState["countalls"] = "0.00";
                            }
                            else
                            {
                                // N format adds group separators and two decimals, for example
                                // 1234.5 becomes 1,234.50 in an English culture.
                                ViewState["countalls"] = String.Format("{0:N}",countall["AllShuliang"]);
                            }

                        }
                        else
                        {
                            ViewState["countalls"] = "0.00";
                        }
                        countall.Close();
                        // A zero range total shows one no-data row and skips the monthly
                        // breakdown.
                        if(ViewState["countalls"].ToString()=="0.00")
                        {
                            ViewState["showlb"]="<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            // Months are picked by id between the ids of the start and end month
                            // rows, so ids must ascend in calendar order.
                            string cs="select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='"+eMonth+"' and ProYear='"+eYear+"') "+" and  id>=(select id from qp_crm_FenxiMonth where ProMonth='"+sMonth+"' and ProYear='"+sYear+"') "+"  order by id asc";
                            // id is raised before its first use, so the first month takes colour
                            // row 2, the second takes row 3, and so on.
                            int id=1;
                            SqlDataReader c=List.GetList(cs);
                            while(c.Read())
                            {
                                string count="select sum(A.Jine) as AllShuliang from [qp_crm_FuKuanJL] as [A]  inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='"+username+"')+',') > 0 and Year(HuikuanRq)='"+c["ProYear"]+"' and  Month(HuikuanRq)='"+c["ProMonth"]+"' ";
                                SqlDataReader counts=List.GetList(count);
                                if(counts.Read())
                                {

                                    if(counts["AllShuliang"].ToString()=="")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = counts["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                counts.Close();
                                id=id+1;
                                // A month with a zero sum still gets a table row but no chart
                                // element.
                                if(ViewState["counts"].ToString()!="0")
                                {
                                    string ColorId="select  * from qp_crm_Fenxi  where id='"+id+"' order by id asc";
                                    SqlDataReader ColorIds=List.GetList(ColorId);
                                    if(ColorIds.Read())
                                    {
                                        ViewState["showjg"]=ViewState["showjg"]+"<set name='"+c["ProYear"].ToString()+"年"+c["ProMonth"].ToString()+"月("+ViewState["counts"]+")' value='"+ViewState["counts"] +"' color='"+ColorIds["color"].ToString()+"'/>";
                                    }
                                    ColorIds.Close();
                                }
                                // Gives the month's share of the total as a percentage: 250 of
                                // 1,000.00 is 0.25, rounded to 0.25, times 100 is 25.00.
                                Decimal Num=Decimal.Round((Decimal.Parse(this.ViewState["counts"].ToString())/Decimal.Parse(this.ViewState["countalls"].ToString())),2)*100;
                                // The link opens FuKuanJLlist.aspx in a centred 877x600 popup for
                                // that Year and Month; the random tmp value makes each URL differ.
                                ViewState["showlb"]=ViewState["showlb"]+"<tr><td class=\"newtd2\"><div align=\"center\">"+c["ProYear"].ToString()+"年"+c["ProMonth"].ToString()+"月"+"</div></td><td class=\"newtd2\"><div align=\"center\">" + this.ViewState["counts"].ToString()+"</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\""+Num+" * 2\" height=\"11\"/>"+Num+"%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJLlist.aspx?tmp=\"+num+\"&Key=1&Year="+c["ProYear"]+"&Month="+c["ProMonth"]+"\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                            }
                            c.Close();
                        }
                    }
                    catch{}
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Caigou10.aspx");
        }
    }
}
