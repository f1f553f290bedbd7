/*
 * Works out, on the first load for a logged-in user, how stock movement quantities split across
 * the qp_crm_KuFangLSType categories. Each quantity is RkShuliang plus CkShuliang from
 * qp_crm_KuFangLS, joined to product and warehouse. Results are gathered as two markup strings in
 * ViewState. showlb holds table rows with each type's total, a percentage bar and a KucunList.aspx
 * detail link. showjg holds <set> elements with name, value and a color read from qp_crm_Fenxi.
 * When the grand total is zero, showlb gets a single no-data row instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;
using FredCK.FCKeditorV2;   
using System.Data.SqlClient;
using ixvetro;
using System.Web.Security;
using System.Web.UI.HtmlControls;
namespace mivetia.Fenxi.Kucun
{
    public class Kucun1 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Data-access helper used for every query here; each reader it returns is closed right
        /// after it is read.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user the page shows an alert, sends the parent frame to
            // /main_d.aspx and stops the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // Any exception while building is swallowed by the empty catch, so the
                    // ViewState strings keep whatever was appended before it.
                    try
                    {
                        // Grand total over all movement rows, used as the denominator for every
                        // percentage below. A NULL from either SUM makes the whole expression
                        // NULL, which reads back as an empty string and is stored as 0.
                        string strsql = "select sum(A.RkShuliang)+sum(A.CkShuliang) as AllShuliang from [qp_crm_KuFangLS] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id";
                        SqlDataReader dr = List.GetList(strsql);
                        if (dr.Read())
                        {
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
                        // A zero total gives one 4-column no-data row and skips the per-type loop,
                        // which divides by this total.
                        if (ViewState["countalls"].ToString() == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            string sql = "select id,name from qp_crm_KuFangLSType  order by id asc";
                            // num is incremented before it is used, so the first type reads
                            // qp_crm_Fenxi id 2, the second id 3, and so on; the color follows the
                            // type's position, not its id.
                            int num = 1;
                            SqlDataReader dr2 = List.GetList(sql);
                            while (dr2.Read())
                            {
                                string strsql2 = "select sum(A.RkShuliang)+sum(A.CkShuliang) as AllShuliang from [qp_crm_KuFangLS] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  inner join [qp_crm_KuFang] as [C] on [A].[CkId] = [C].id  where A.Leixing='" + dr2["id"] + "'";
                                SqlDataReader dr21 = List.GetList(strsql2);
                                if (dr21.Read())
                                {
                                    if (dr21["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = dr21["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                dr21.Close();
                                num++;
                                // A type whose sum is zero still gets a table row but no <set>
                                // element.
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    string sqll = "select  * from qp_crm_Fenxi  where id='" + num + "' order by id asc";
                                    SqlDataReader drl = List.GetList(sqll);
                                    if (drl.Read())
                                    {
                                        ViewState["showjg"] += "<set name='" + dr2["name"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + drl["color"].ToString() + "'/>";
                                    }
                                    drl.Close();
                                }
                                // The share is rounded to two decimals before being scaled, so 37
                                // of 120 gives 0.3083, rounded to 0.31 and shown as 31.00%.
                                decimal dd = decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / (decimal.Parse(ViewState["countalls"].ToString())),2)*100;
                               
                                ViewState["showlb"] += "<tr><td class=\"newtd2\"><div align=\"center\">" + dr2["name"] + "</div></td>";
                                ViewState["showlb"] += "<td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> ";
                                ViewState["showlb"] += "<td align=left class=\"newtd2\"> ";  
                                ViewState["showlb"] += "<img src=\"/images/bar2.gif\" width=\"" + dd + " * 2\" height=\"11\"/>" + dd + "%</td>";
                                // The detail link opens KucunList.aspx in a centred popup with
                                // Key=1 and this type's id.
                                ViewState["showlb"] += "<td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"KucunList.aspx?tmp=\"+num+\"&Key=1&Leixing=" + dr2["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> ";
                                ViewState["showlb"] += "</tr>";
                            }
                            dr2.Close();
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
