/*
 * Builds a payment analysis by category for the signed-in supervisor. On first load it sums
 * payment amounts from qp_crm_FuKuanJL over purchases made by users the supervisor monitors. If
 * that total is nonzero, it repeats the sum for each category of type '18' in qp_crm_DataFile.
 * Each nonzero category adds a chart <set> element to ViewState["showjg"], and every category adds
 * a table row with its amount, share and detail link to ViewState["showlb"]. Any exception in this
 * work is caught and left unhandled, so the page renders whatever was built up to that point.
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
    public class Caigou15 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        #region  读取字段
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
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
                        #region  采购金额分析分类统计
                        // The subquery pulls the supervisor's comma-separated RyUsername list.
                        // Commas are wrapped around both sides so only whole names match: for
                        // "amy,bob", ",bob," is found in ",amy,bob," but ",bo," is not. Suppliers
                        // flagged IfDel=1 are excluded.
                        string sql = 
                    "select sum(A.Jine) as AllShuliang " +
                    
                    "from [qp_crm_FuKuanJL] as [A]  " +
                    "inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  " +
                    "inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id " +

                    "where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0";
                        SqlDataReader rdr = List.GetList(sql);
                        if (rdr.Read())
                        {
                            // SUM over no rows gives NULL, which reads back as an empty string and
                            // is stored as "0".
                            if (rdr["AllShuliang"].ToString() == "")
                            {
                                ViewState["countalls"] = "0";
                            }
                            else
                            {
                                ViewState["countalls"] = rdr["AllShuliang"].ToString();
                            }
                        }
                        else
                        {
                            ViewState["countalls"] = "0";
                        }
                        rdr.Close();


                        // A zero total shows a single "no data" row and skips the per-category
                        // work, which keeps the share division below from dividing by zero.
                        if (ViewState["countalls"].ToString() == "0")
                        {
                            ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                        }
                        else
                        {
                            #region  判断当前
                            //付款分类
                            string sqluser = "select id,name from qp_crm_DataFile where type='18'  order by id asc";
                            // m is increased before each chart lookup, so the first category uses
                            // qp_crm_Fenxi id 2, the second id 3, and so on, following the
                            // category's position in id order.
                            int m = 1;
                            SqlDataReader rdruser = List.GetList(sqluser);
                            // Each category gets its own sum query, stored in ViewState["counts"]
                            // and overwritten on every pass.
                            while (rdruser.Read())
                            {
                                #region 当前统计查询
                                // Same filter as the total query, narrowed to payments whose
                                // Fenlei equals this category's id.
                                string sqla = "select sum(A.Jine) as AllShuliang " +
                    
                    "from [qp_crm_FuKuanJL] as [A]  " +
                    "inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  " +
                    "inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id " +

                    "where C.IfDel=0 and CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Session["username"].ToString().Replace("'", "''") + "')+',') > 0 and A.Fenlei='" + rdruser["id"].ToString().Replace("'", "''") + "'";
                                SqlDataReader rdra = List.GetList(sqla);
                                if (rdra.Read())
                                {
                                    if (rdra["AllShuliang"].ToString() == "")
                                    {
                                        ViewState["counts"] = "0";
                                    }
                                    else
                                    {
                                        ViewState["counts"] = rdra["AllShuliang"].ToString();
                                    }
                                }
                                else
                                {
                                    ViewState["counts"] = "0";
                                }
                                rdra.Close();
                                #endregion
                                m = m + 1;
                                if (ViewState["counts"].ToString() != "0")
                                {
                                    #region 图表数据
                                    // The colour row is looked up only for categories with a
                                    // nonzero amount; if no row has id m, no chart element is
                                    // added.
                                    string sqlb = "select  * from qp_crm_Fenxi  where id='" + m + "' order by id asc";
                                    SqlDataReader rdrb = List.GetList(sqlb);
                                    if (rdrb.Read())
                                    {
                                        // Each element labels the slice as "name(amount)" and
                                        // appends to the chart string; showjg starts out unset, so
                                        // the first append begins from an empty value.
                                        ViewState["showjg"] = ViewState["showjg"] + "<set name='" + rdruser["name"].ToString() + "(" + ViewState["counts"] + ")' value='" + ViewState["counts"] + "' color='" + rdrb["color"].ToString() + "'/>";
                                    }
                                    rdrb.Close();
                                    #endregion
                                }
                                #region 统计信息
                                //统计
                                decimal BL = decimal.Round(decimal.Parse(ViewState["counts"].ToString()) / decimal.Parse(ViewState["countalls"].ToString()), 2) * 100;
                                // BL is the share rounded to two decimals, then times 100: 250 of
                                // a 1000 total gives 0.25, then 25.00, shown as "25.00%".
                                // Zero-amount categories still get a row at 0%. The detail link
                                // opens FuKuanJLlist.aspx with Key=12 and this Fenlei in a centred
                                // 877x600 window, and adds a random tmp value.
                                ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + rdruser["name"].ToString() + "</div></td><td class=\"newtd2\"><div align=\"center\">" + ViewState["counts"] + "</div></td> <td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + BL + " * 2\" height=\"11\"/>" + BL + "%</td><td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"FuKuanJLlist.aspx?tmp=\"+num+\"&Key=12&Fenlei=" + rdruser["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                                #endregion
                            }
                            // The category reader is closed only after every per-category query
                            // has run and been closed.
                            rdruser.Close();
                            #endregion
                        }


                        #endregion
                    }
                    catch
                    { }
                }
            }
            
        }
    }
}
