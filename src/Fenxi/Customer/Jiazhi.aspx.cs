/*
 * Breaks the session user's customers down by their JiaZhiPg value. A customer counts when it is
 * not flagged IfDel and its Username is in the RyUsername list of the session user's
 * qp_crm_JianKong row. On a first, non-postback load it counts all such customers, then for each
 * qp_crm_AllDataFile row of type '1' counts those whose JiaZhiPg equals that row's id. Each
 * category appends a table row to ViewState["showlb"], and non-empty ones also add a coloured set
 * element to ViewState["showjg"]. Customers with JiaZhiPg '0' are added last as a "未分类" row with a
 * fixed colour, and a zero total gives a single no-data row.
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

namespace mivetia.Fenxi.Customer
{
    public partial class Jiazhi : System.Web.UI.Page
    {
        Db List = new Db();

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
                      // Any exception here, such as a database error, is caught and discarded, so
                      // the page shows whatever ViewState had built before it.
                      try
                      {
                          //客户数
                          string sqls = "select count(id) from qp_crm_Customer where IfDel=0  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                          string AllShuliang = "" + List.GetCount(sqls) + "";
                          // The count is compared as text; the zero case is handled here, which
                          // keeps the divisions below from dividing by zero.
                          if (AllShuliang == "0")
                          {
                              ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                          }
                          else
                          {
                              string sql = "select id,name from qp_crm_AllDataFile where type='1'  order by id asc";
                              // q picks each category's colour by position. It is incremented
                              // before the lookup, so the first category reads qp_crm_Fenxi id 2,
                              // and it advances for empty categories too.
                              int q = 1;
                              SqlDataReader dr = List.GetList(sql);
                              while (dr.Read())
                              {
                                  // JiaZhiPg is matched against the category id as quoted text,
                                  // and the same comma-wrapped RyUsername test as the total limits
                                  // the count to the session user's visible customers.
                                  string sqld = "select count(id) from qp_crm_Customer where IfDel=0 and JiaZhiPg='" + dr["id"].ToString() + "' and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                                  string shuliang = "" + List.GetCount(sqld) + "";
                                  q = q + 1;
                                  if (shuliang != "0")
                                  {
                                      string sqljg = "select  * from qp_crm_Fenxi   where id='" + q + "' order by id asc";
                                      SqlDataReader drjg = List.GetList(sqljg);
                                      if (drjg.Read())
                                      {
                                          // A null ViewState entry concatenates as an empty
                                          // string, so the first set element needs no initial
                                          // value.
                                          ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr["name"].ToString() + "(" + shuliang + ")' value='" + shuliang + "' color='" + drjg["color"].ToString() + "'/>";
                                      }
                                      drjg.Close();
                                  }
                                  // The share is rounded to two places, then scaled: 1 of 3 gives
                                  // 0.333…, rounded to 0.33, shown as "33.00%", so the rows need
                                  // not total exactly 100.
                                  decimal ckijc1 = decimal.Round(decimal.Parse(shuliang) / decimal.Parse(AllShuliang), 2) * 100;
                                  // The details link passes a "JiaZhiPg=<id>" filter string to the
                                  // client-side openfrom function.
                                  ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td>" +
                                                           "<td class=\"newtd2\"><div align=\"center\">" + shuliang + "</div></td> " +
                                                           "<td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + ckijc1 + " * 2\" height=\"11\"/>" + ckijc1 + "%</td>" +
                                                           "<td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('JiaZhiPg=" + dr["id"].ToString() + "')\">详情</a></div></td> </tr>";
                              }
                              dr.Close();
                              // Customers with JiaZhiPg '0' are counted separately here and shown
                              // as a trailing "未分类" row after the listed categories.
                              string sqlsm = "select count(id) from qp_crm_Customer where IfDel=0 and JiaZhiPg='0'  and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                              string baobeishuliang = "" + List.GetCount(sqlsm) + "";

                              // That row is added only when such customers exist; its chart
                              // element uses the fixed colour #9999CC instead of a qp_crm_Fenxi
                              // lookup.
                              if (baobeishuliang != "0")
                              {
                                  decimal ckijc = decimal.Round(decimal.Parse(baobeishuliang) / decimal.Parse(AllShuliang), 2) * 100;
                                  ViewState["showjg"] = ViewState["showjg"] + "<set name='未分类(" + baobeishuliang + ")' value='" + baobeishuliang + "' color='#9999CC'/>";
                                  ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">未分类</div></td>" +
                                                           "<td class=\"newtd2\"><div align=\"center\">" + baobeishuliang + "</div></td>" +
                                                           "<td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + ckijc + " * 2\" height=\"11\"/>" + ckijc + "%</td>" +
                                                           "<td class=\"newtd2\"><div align=\"center\"><a href=\"javascript:void(0)\" onclick=\"openfrom('JiaZhiPg=0')\">详情</a></div></td> </tr>";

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
}
