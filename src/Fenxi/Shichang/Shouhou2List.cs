/*
 * Builds an HTML pivot table as one string in the mx label. It has one row per qp_crm_DataFile
 * entry of type 27 and one column per qp_crm_FenxiMonth month between the SYear/SMonth and
 * EYear/EMonth query-string values. Each cell counts qp_crm_ScHuodong records of that type in that
 * year and month. A last column holds each row's sum, and a last row holds the per-month totals
 * and a grand total. Every number is a link that opens ScHuodongList.aspx in a popup, with a Key
 * of 2 to 5 telling which kind of cell was clicked. Nothing is built on postback; Button2 only
 * redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.Fenxi.Shichang
{
	public class Shouhou2List:System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label mx;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a username in the session, a script alert is written that sends the parent
            // window to main_d.aspx. The response is then ended, and the return stops the handler
            // before any table is built.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '../main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.IsPostBack)
            {
                mx.Text = null;
                mx.Text += "<table cellspacing=\"1\" cellpadding=\"5\" border=\"0\" id=\"GridView1\" style=\"background-color: #4D77B1; border-color: #4D77B1; border-width: 1px; border-style: None; width: 100%; font-size: 12px\">";
                mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"style=\"color: #E7E7FF; background-color: #4A3C8C; font-weight: bold; white-space: nowrap;\"><th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">活动类型</th>";
                // Start and end months are looked up by ProYear and ProMonth, and every row whose
                // id falls between those two ids becomes a column, in id order. This relies on ids
                // rising with calendar order. If either month is absent, its subquery yields null
                // and no month columns appear. All four query-string keys must be present, since
                // ToString on a missing one throws.
                string sqlyear = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                System.Data.SqlClient.SqlDataReader drtt = List.GetList(sqlyear);
                while (drtt.Read())
                {
                    // One header cell per month in the range, in the same id order that every
                    // later month loop uses.
                    mx.Text += "<th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">" + drtt["ProYear"].ToString() + "年" + drtt["ProMonth"].ToString() + "月</th>";
                }
                drtt.Close();
                
                mx.Text += " <th class=\"newtitle\" scope=\"col\" style=\"color: White; white-space: nowrap;\">小计</th></tr>";



                // Each type row is emitted in id order. Its id feeds both the count filter and the
                // popup links.
                string sql = "select id,name from qp_crm_DataFile where type='27'  order by id asc";
                System.Data.SqlClient.SqlDataReader dr = List.GetList(sql);
                while (dr.Read())
                {
                    mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td style=\"white-space: nowrap;\">" + dr["name"] + "</td>";
                    // allPoint is the row's running subtotal. It is reset for each type.
                    decimal allPoint = 0;


                    // The same month query is run again for every type row, so the cells line up
                    // under the header columns.
                    string sqlyear1 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                    System.Data.SqlClient.SqlDataReader drtt1 = List.GetList(sqlyear1);
                    while (drtt1.Read())
                    {
                        // The inner join means only records whose LeiXing has a matching
                        // qp_crm_DataFile row are counted. Year and month are compared as quoted
                        // values.
                        string sql1 = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where  Year(A.Shijian)='" + drtt1["ProYear"] + "' and  Month(A.Shijian)='" + drtt1["ProMonth"] + "' and A.LeiXing='" + dr["id"] + "'";
                        string dr1 = "" + List.GetCount(sql1) + "";
                        // The cell link passes Key=2 with this type and month. tmp is a random
                        // number, so each popup URL differs. The window is centred: on a 1920-wide
                        // screen, loc_x is (1920-877)/2 = 521.5.
                        mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"ScHuodongList.aspx?tmp=\"+num+\"&LeiXing=" + dr["id"] + "&Key=2&Year=" + drtt1["ProYear"] + "&Month=" + drtt1["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'>" + dr1 + "</a></td>";
                        // The count string is parsed back to a decimal and added to the subtotal.
                        // For example, counts 3, 0 and 5 give allPoint 8.
                        string dr2 = "" + System.Math.Round(decimal.Parse(dr1)) + "";
                        allPoint += decimal.Parse(dr2);
                    }
                    drtt1.Close();
                    // The subtotal link passes Key=3 with this type and the whole range. The range
                    // values go through UrlArg because they are raw query-string text placed
                    // inside a URL inside an attribute.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"ScHuodongList.aspx?tmp=\"+num+\"&LeiXing=" + dr["id"] + "&Key=3&SYear=" + UrlArg(Request.QueryString["SYear"].ToString()) + "&SMonth=" + UrlArg(Request.QueryString["SMonth"].ToString()) + "&EYear=" + UrlArg(Request.QueryString["EYear"].ToString()) + "&EMonth=" + UrlArg(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b>" + allPoint + "</b></a></td>";
                }
                dr.Close();

                // The totals row starts here. Its cells are computed with the loops nested the
                // other way round: months outside, types inside.
                mx.Text += "<tr onmouseover=\"javascript:setMouseOverColor(this);\" onmouseout=\"javascript:setMouseOutColor(this);\"  style=\"color: Black; background-color: #FBFCFE;\"><td  style=\"white-space: nowrap;\"><b><font color=red>合计</font></b></td>";
                string sqlyear2 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                System.Data.SqlClient.SqlDataReader drtt2 = List.GetList(sqlyear2);
                while (drtt2.Read())
                {
                    // dr1 collects one month's count over every type, which is the sum of that
                    // column above.
                    decimal dr1 = 0;
                    string dtt = "select id,name from qp_crm_DataFile where type='27' order by id asc";
                    // The type list is queried again for each month, so the types are read in the
                    // same id order as the rows above.
                    System.Data.SqlClient.SqlDataReader drt = List.GetList(dtt);
                    while (drt.Read())
                    {
                        string sql1 = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where Year(A.Shijian)='" + drtt2["ProYear"] + "' and  Month(A.Shijian)='" + drtt2["ProMonth"] + "' and A.LeiXing='" + drt["id"] + "'";
                        string dr11 = "" + List.GetCount(sql1) + "";
                        dr1 += decimal.Parse(dr11);
                    }
                    drt.Close();
                    // The month-total link passes Key=4 with year and month but no LeiXing.
                    mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"ScHuodongList.aspx?tmp=\"+num+\"&Key=4&Year=" + drtt2["ProYear"] + "&Month=" + drtt2["ProMonth"] + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + dr1 + "</font></b></a></td>";
                }
                drtt2.Close();



                // zpoint is the grand total. It is recounted over every type and month, so it
                // equals the sum of the row subtotals. With 2 types and 3 months, this runs 6
                // count queries, just as the body rows and the totals row each did.
                decimal zpoint = 0;

                string dttr = "select id,name from qp_crm_DataFile where type='27'   order by id asc";
                System.Data.SqlClient.SqlDataReader drr = List.GetList(dttr);
                while (drr.Read())
                {

                    string sqlyear3 = "select * from qp_crm_FenxiMonth where id<=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["EMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["EYear"].ToString()) + "')  and  id>=(select id from qp_crm_FenxiMonth where ProMonth='" + List.GetFormatStr(Request.QueryString["SMonth"].ToString()) + "' and ProYear='" + List.GetFormatStr(Request.QueryString["SYear"].ToString()) + "')   order by id asc";
                    System.Data.SqlClient.SqlDataReader drtt3 = List.GetList(sqlyear3);
                    while (drtt3.Read())
                    {
                        string sql3 = "select count(A.id) from [qp_crm_ScHuodong] as [A] inner join [qp_crm_DataFile] as [D] on [A].[LeiXing] = [D].id where Year(A.Shijian)='" + drtt3["ProYear"] + "' and  Month(A.Shijian)='" + drtt3["ProMonth"] + "' and A.LeiXing='" + drr["id"] + "'";
                        string dr3 = "" + List.GetCount(sql3) + "";
                        string dr99 = "" + System.Math.Round(decimal.Parse(dr3)) + "";
                        zpoint += decimal.Parse(dr99);
                    }
                    drtt3.Close();
                }
                drr.Close();
                // The grand-total link passes Key=5 with the full range. It also closes the totals
                // row.
                mx.Text += "<td align=\"center\" style=\"white-space: nowrap;\"><a href='javascript:void(0)' onclick='var num=Math.random();loc_x=(screen.availWidth-877)/2;loc_y=(screen.availHeight-600)/2;window.open (\"ScHuodongList.aspx?tmp=\"+num+\"&Key=5&SYear=" + UrlArg(Request.QueryString["SYear"].ToString()) + "&SMonth=" + UrlArg(Request.QueryString["SMonth"].ToString()) + "&EYear=" + UrlArg(Request.QueryString["EYear"].ToString()) + "&EMonth=" + UrlArg(Request.QueryString["EMonth"].ToString()) + "\", \"_blank\", \"height=600, width=877,toolbar=no, menubar=no, scrollbars=yes,resizable=yes,location=no, status=no,top=\"+loc_y+\",left=\"+loc_x+\"\")'><b><font color=red>" + zpoint + "</font></b></a></td></tr>";


                // The table is closed only after every row has been added to mx.Text.
                mx.Text += "</table>";
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves the report without rebuilding it, since the table is only built on first
            // request.
            Response.Redirect("Shichang2.aspx");
        }

        /// <summary>
        /// URL-encodes the value so it stays one query-string parameter, then
        /// HTML-attribute-encodes the result because the URL sits inside an onclick attribute. For
        /// example, "a b&amp;c" becomes "a+b%26c".
        /// </summary>
        private static string UrlArg(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(value));
        }

    }
}
