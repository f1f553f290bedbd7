/*
 * Breaks down the summed A.Jine amounts of qp_crm_HuiKuanJL by category. It counts only
 * non-deleted customers whose Username is in the current user's RyUsername list in
 * qp_crm_JianKong. Page_Load first reads the overall total into ViewState["countalls"] and stores
 * a single no-data row when that total is "0". Otherwise it walks the type '18' rows of
 * qp_crm_DataFile, sums each one, appends a table row to ViewState["showlb"], and adds a set
 * element to ViewState["showjg"] for non-zero sums. The total is read first because every row's
 * percentage divides by it.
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
    public class Hetong17 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // With no username in session, the response gets a script that alerts and sends the
            // parent window to /main_d.aspx, and Response.End stops the page so no query runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();

            }
            else
            {
                // Figures are built only on the first request; postbacks keep the ViewState
                // strings from that request.
                if (!this.Page.IsPostBack)
                {
                    try
                    {
                        // CHARINDEX wraps both the customer's Username and the RyUsername list in
                        // commas so only whole entries match: with a list "li,wang", ",li,wang,"
                        // contains ",wang," but not ",wan,". SUM over no rows is NULL, which reads
                        // back as an empty string.
                        string sql = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0";
                        SqlDataReader dr = List.GetList(sql);
                        if (dr.Read())
                        {
                            // A NULL sum and a missing row both become "0", the value the check
                            // below treats as no data.
                            if (dr["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0";
                            }
                            else
                            {
                                ViewState["countalls"] = dr["AllShuliang"].ToString();
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0";

                        }
                        dr.Close();
                        // A zero total goes to the no-data row, which also keeps the percentage
                        // division in the loop from dividing by zero.
                        if (ViewState["countalls"].ToString() == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {



                            string sql1 = "select id,name from qp_crm_DataFile where type='18'  order by id asc";
                            // i picks the colour row: it is incremented before each lookup, so the
                            // first category reads qp_crm_Fenxi id 2, the second id 3, and so on
                            // by position, whether or not a category had data.
                            int i = 1;


                    
                     

                            // Each category runs its own sum query plus at most one colour query,
                            // so n categories cost up to 2n+2 queries.
                            SqlDataReader dr1 = List.GetList(sql1);
                            while (dr1.Read())
                            {


                                // Same scope filter as the total, narrowed to records whose
                                // A.Fenlei equals this category's id.
                                string sql2 = "select sum(A.Jine) as AllShuliang from [qp_crm_HuiKuanJL] as [A]  inner join [qp_crm_HeTong] as [D] on [A].[HtDd] = [D].id  inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.Fenlei='" + dr1["id"] + "'";
                                SqlDataReader dr2 = List.GetList(sql2);
                                if (dr2.Read())
                                {
                                    if (dr2["AllShuliang"].ToString() == "")
                                    {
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
                                i = i + 1;
                                // A zero-sum category still gets a table row below, with 0%, but
                                // no chart entry.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    
                                    string sql3 = "select  * from qp_crm_Fenxi  where id='" + i + "' order by id asc";
                                    SqlDataReader dr3 = List.GetList(sql3);
                                    if (dr3.Read())
                                    {

                                        // The entry shows the category name with its amount in
                                        // brackets, e.g. name 'X(250)' and value '250', coloured
                                        // from the matched qp_crm_Fenxi row.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr1["name"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + dr3["color"].ToString() + "'/>";
                                    }
                                    dr3.Close();
                                }



                                // Share of the total: 250 of 1000 gives 0.25, rounded to two
                                // places and times 100 gives 25.00; 1 of 3 gives 0.33, then 33.00.
                                decimal countss = decimal.Round((decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString())), 2) * 100;




                                // The row holds the name, the sum, a bar and the percentage, and a
                                // link that opens HuiKuanJL.aspx with Key=12 and this Fenlei id in
                                // an 877×600 popup centred on screen; Math.random() in tmp makes
                                // each URL differ.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr1["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + countss + " * 2\" height=\"11\"/>" + countss + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"HuiKuanJL.aspx?tmp=\"+num+\"&Key=12&Fenlei=" + dr1["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";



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
