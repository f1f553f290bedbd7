/*
 * Renders a month calendar of tasks belonging to the users the logged-in user supervises. Each
 * request first marks, in a year/month/day array, every day that has such a task.
 * Calendar1_DayRender then queries again for each marked day and draws one link per task, while
 * unmarked days show only the day number. Button1_Click moves the calendar to the month picked in
 * the drop-downs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
using System.Data.SqlClient;
using System.Drawing;

namespace mivetia.KHGZ.Jiankong
{
    public partial class RenWu : System.Web.UI.Page
    {
        Db List = new Db();
        public int a, b, c;
        /// <summary>
        /// Indexed directly by year (0–2999), month (1–12) and day (1–31); an entry set to an empty
        /// string marks a day with at least one task, and null means none.
        /// </summary>
        private string[, ,] SpecialDays = new string[3000, 13, 32];
        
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
                    List.QuanXianVis(Calendar1, "bbbb1", Session["perstr"].ToString());
                    years.SelectedValue = System.DateTime.Now.Year.ToString();
                    months.SelectedValue = System.DateTime.Now.Month.ToString();
                    Calendar1.VisibleDate = Calendar1.TodaysDate;
                }

                // Runs on every request, postbacks included, so the array is filled before the
                // calendar renders. The RyUsername list and each Username are wrapped in commas so
                // only whole names match: ',bo,' is not found in ',bob,ann,'.
                string sqlstr = "select Shijian from qp_crm_RenWu where  CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0 ";
                SqlDataReader reader = List.GetList(sqlstr);
                while (reader != null && reader.Read())
                {
                    // Only the date parts are kept: a Shijian on day 7 of month 5 in year Y sets
                    // SpecialDays[Y,5,7]; a, b and c end up holding the last row's parts.
                    a = int.Parse(DateTime.Parse(reader["Shijian"].ToString()).Year.ToString());
                    b = int.Parse(DateTime.Parse(reader["Shijian"].ToString()).Month.ToString());
                    c = int.Parse(DateTime.Parse(reader["Shijian"].ToString()).Day.ToString());
                    SpecialDays[a, b, c] = "";
                }
                if (reader != null)
                {
                    reader.Close();
                }

            }
        }
        public override void VerifyRenderingInServerForm(Control control) { }

        protected void Calendar1_DayRender(object sender, DayRenderEventArgs e)
        {

            // Padding days from neighbouring months are emptied, so only the visible month shows
            // content.
            if (e.Day.IsOtherMonth == true)
            {
                e.Cell.Controls.Clear();
            }
            else
            {

                Style style1 = new Style();

                style1.BackColor = Color.OldLace;
                style1.Font.Size = FontUnit.Parse("11pt");


                try
                {
                    // A year of 3000 or more falls outside the array, and the exception is written
                    // into the response by the catch below.
                    string ss = SpecialDays[e.Day.Date.Year, e.Day.Date.Month, e.Day.Date.Day];

                    if (ss != null)
                    {

                        e.Cell.Text = "<table width=100% height=100 border=0 cellpadding=0 cellspacing=0><tr><td height=20 align=right bgcolor=#DEE7F3>" + e.Day.Date.Day.ToString() + "<img src=\"/images/12cal.png\" border=0  hspace=2></td></tr><tr><td height=80 valign=top>";

                        // A datediff of 0 days matches tasks on this date whatever their time of
                        // day.
                        string sqlstrjs = "select id,Zhuti,Zhuangtai,Realname from qp_crm_RenWu where CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + Convert.ToString(Session["username"]).Replace("'", "''") + "')+',') > 0  and datediff(dd,Shijian,'" + e.Day.Date.ToShortDateString() + "')=0";

                        SqlDataReader readerjs = List.GetList(sqlstrjs);
                        while (readerjs != null && readerjs.Read())
                        {

                            // Each task links to RenWu_show.aspx by id, with an icon named after
                            // its Zhuangtai value.
                            e.Cell.Text += "<a href=RenWu_show.aspx?id=" + HttpUtility.UrlEncode(readerjs["id"].ToString()) + "><img src=\"/images/r/" + HttpUtility.HtmlAttributeEncode(readerjs["Zhuangtai"].ToString()) + ".gif\" border=0 hspace=2>" + HttpUtility.HtmlEncode(readerjs["Zhuti"].ToString()) + "(" + HttpUtility.HtmlEncode(readerjs["Realname"].ToString()) + ")</a><br>";


                        }
                        if (readerjs != null)
                        {
                            readerjs.Close();
                        }

                        e.Cell.Text += "&nbsp;</td></tr></table>";
                       
                        // Only marked days get the OldLace background and 11pt font.
                        e.Cell.ApplyStyle(style1);
                    }
                    else
                    {
                        e.Cell.Text = "<table width=100% height=100 border=0 cellpadding=0 cellspacing=0><tr><td height=20 align=right bgcolor=#DEE7F3>" + e.Day.Date.Day.ToString() + "<img src=\"/images/12cal.png\" border=0 hspace=2></td></tr><tr><td height=80 valign=top>&nbsp;</td></tr></table>";
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.ToString());
                }
            }

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int year = System.Convert.ToInt32(years.SelectedValue);
            int month = System.Convert.ToInt32(months.SelectedValue);
            DateTime selectDate;
            try
            {

                // Uses the last day of the chosen month, so a leap-year February gives day 29;
                // setting VisibleDate switches the displayed month.
                selectDate = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            }
            catch
            {
                selectDate = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            }
            Calendar1.VisibleDate = selectDate;

        }

    }
}
