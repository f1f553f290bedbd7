/*
 * Shows a report, with its comments, to a supervising user, but only when the report's author is
 * in that user's monitoring list. That list is stored as comma-separated usernames in
 * qp_crm_JianKong. The report query and the comment query each apply this check, so a report
 * outside the list shows empty fields and no comments. Posting a comment inserts a row and redraws
 * the list through DataBindToGridview.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Customer.Jiankong
{
    public class BaoGao_show : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Titles;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label LeiBie;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.Label Content;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    // The author's Username must appear in the RyUsername list stored for the
                    // current ZgUsername. Wrapping in commas keeps partial names from matching:
                    // 'cd' is found in ',ab,cd,' but 'c' is not.
                    string sSql = "select * from qp_crm_BaoGao  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and CHARINDEX(','+Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(sSql);
                    if (dr != null && dr.Read())
                    {
                        Titles.Text = dr["Titles"].ToString();
                        Content.Text = List.TbToLb(dr["Content"].ToString());
                        LeiBie.Text = dr["LeiBie"].ToString().Replace("1", "日报").Replace("2", "周报").Replace("3", "月报");
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                        // Realname shows the report author's name, which this page adds to the
                        // shared report fields.
                        Realname.Text = dr["Realname"].ToString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    DataBindToGridview();
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoGao.aspx");
        }
        /// <summary>
        /// The new comment records the poster's session names and the server time as text. The list
        /// is then redrawn, which shows the comment only while the report passes the visibility
        /// check.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sSql = "insert into qp_crm_BaoGaoLy " +
                " (KeyId,Content,Username,Realname,NowTimes) " +
                " values " +
                "('" + List.GetFormatStr(Request.QueryString["id"]) + "','" +
                List.GetFormatStr(TextBox1.Text) + "','" +
                Convert.ToString(Session["Username"]).Replace("'", "''") + "','" +
                Convert.ToString(Session["Realname"]).Replace("'", "''") + "','" +
                DateTime.Now.ToString() + "')";
            List.ExeSql(sSql);
            DataBindToGridview();
        }
        public void DataBindToGridview()
        {
            // Starts from an empty label because each row is appended.
            Label1.Text = null;
            // The exists clause repeats the visibility rule on the parent report. Comments for a
            // report outside the user's list return no rows, even when the id is known.
            string strSql = "select * from qp_crm_BaoGaoLy where KeyId='" + List.GetFormatStr(Request.QueryString["id"]) + "' and exists (select b.id from qp_crm_BaoGao b where b.id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and CHARINDEX(','+b.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0) order by id desc";
            System.Data.SqlClient.SqlDataReader list1 = List.GetList(strSql);
            while (list1.Read())
            {
                // Content, name and time are HTML-encoded before being placed into the markup;
                // rows arrive newest first from the descending id order.
                Label1.Text += "<br><img src=\"/images/1.png\">&nbsp;" + HttpUtility.HtmlEncode(Convert.ToString(list1["Content"])) + "&nbsp;<font color=#666666>(" + HttpUtility.HtmlEncode(Convert.ToString(list1["Realname"])) + "→" + HttpUtility.HtmlEncode(Convert.ToString(list1["NowTimes"])) + ")</font><br>";
            }
            list1.Close();
        }
    }
}
