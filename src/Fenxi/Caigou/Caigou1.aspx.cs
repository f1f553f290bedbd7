/*
 * Builds a breakdown of qp_crm_CaiGou records by their A.Fenlei category. It counts only records
 * not flagged IfDel, whose linked qp_crm_GongyinShang row is not flagged IfDel, and whose Username
 * is in the session user's qp_crm_JianKong RyUsername list. On a first, non-postback load it
 * counts all such records, then walks the qp_crm_DataFile rows of type '34'. Each category adds a
 * table row with name, count, share bar and details link to ViewState["showlb"]. Each non-empty
 * category also adds a coloured set element to ViewState["showjg"]. A zero total produces a single
 * no-data row instead.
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

namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou1 : System.Web.UI.Page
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
                      // Any exception inside this block, such as a database error, is caught and
                      // discarded, and the page keeps whatever ViewState had built up to that
                      // point.
                      try
                      {
                          // Both sides are wrapped in commas so only whole list entries match:
                          // RyUsername "li,wang" becomes ",li,wang,", which contains ",wang," but
                          // not ",an,". With no qp_crm_JianKong row for the session user the
                          // subquery is NULL, which under SQL Server's default null concatenation
                          // makes every comparison fail and the count 0.
                          string sqls = "select count(A.id) from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                          string AllShuliang = "" + List.GetCount(sqls) + "";
                          // GetCount's result is turned into text, so zero is tested as the string
                          // "0"; taking this branch also keeps the total non-zero for the
                          // divisions below.
                          if (AllShuliang == "0")
                          {
                              ViewState["showlb"] = "<tr><td class=\"newtd2\" colspan=\"4\"><div align=\"center\"><font color=red>无相关数据</font></div></td> </tr>";
                          }
                          else
                          {
                              string sql = "select id,name from qp_crm_DataFile where type='34'  order by id asc";
                              // q gives each category a colour by position. It is incremented
                              // before the lookup, so the first category reads qp_crm_Fenxi id 2,
                              // the second id 3, and it advances for empty categories too.
                              int q = 1;
                              SqlDataReader dr = List.GetList(sql);
                              while (dr.Read())
                              {
                                  string sqld = "select count(A.id) from [qp_crm_CaiGou] as [A] inner join [qp_crm_DataFile] as [B] on [A].[Fenlei] = [B].id  inner join [qp_crm_GongyinShang] as [C] on [A].[GysId] = [C].id where C.IfDel=0 and A.IfDel=0 and CHARINDEX(','+A.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0 and A.Fenlei='" + dr["id"] + "'";
                                  string shuliang = "" + List.GetCount(sqld) + "";
                                  q = q + 1;
                                  if (shuliang != "0")
                                  {
                                      string sqljg = "select  * from qp_crm_Fenxi  where id='" + q + "' order by id asc";
                                      SqlDataReader drjg = List.GetList(sqljg);
                                      if (drjg.Read())
                                      {
                                          // ViewState entries start as null, and in C# null
                                          // concatenated with a string gives just the string, so
                                          // the first append needs no initial value.
                                          ViewState["showjg"] = ViewState["showjg"] + "<set name='" + dr["name"].ToString() + "(" + shuliang + ")' value='" + shuliang + "' color='" + drjg["color"].ToString() + "'/>";
                                      }
                                      drjg.Close();
                                  }
                                  // The share is rounded to two places before scaling. For
                                  // example, 3 of 7 gives 0.428571…, rounded to 0.43, times 100 is
                                  // 43.00, shown as "43.00%", so shares need not add up to exactly
                                  // 100.
                                  decimal ckijc1 = decimal.Round(decimal.Parse(shuliang) / decimal.Parse(AllShuliang), 2) * 100;
                                  // The details link opens Caigoulist.aspx with Key=1 and the
                                  // category id in a centred 877×600 window; the random tmp value
                                  // makes each URL differ.
                                  ViewState["showlb"] = ViewState["showlb"] + "<tr><td class=\"newtd2\"><div align=\"center\">" + dr["name"].ToString() + "</div></td>" +
                                                           "<td class=\"newtd2\"><div align=\"center\">" + shuliang + "</div></td> " +
                                                           "<td align=left class=\"newtd2\"> <img src=\"/images/bar2.gif\" width=\"" + ckijc1 + " * 2\" height=\"11\"/>" + ckijc1 + "%</td>" +
                                                           "<td class=\"newtd2\"><div align=\"center\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"Caigoulist.aspx?tmp=\"+num+\"&Key=1&Fenlei=" + dr["id"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>详情</a></div></td> </tr>";
                              }
                              dr.Close();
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
