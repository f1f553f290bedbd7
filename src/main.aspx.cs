/*
 * Builds the main frame page for a logged-in user. On each load, postbacks included, it stamps the
 * user's lasttime with the current time and copies post, unit, role and permission values from
 * qp_crm_username into the session for later pages. It also counts users whose lasttime lies
 * within the last 10 seconds and renders the menu from qp_crm_url as an HTML table. The logout
 * button logs the event, clears the session and returns to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia
{
    public partial class main : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        public string showpost;
        public string showrealname;

        public string txtime;
        public string iftx;
        public string Sound;
        public string showtime;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.location.href='Default.aspx'</script>");
                Response.End();
            }
            else
            {
                //修改登陆表
                string sql1 = "Update qp_crm_username Set lasttime='" + System.DateTime.Now.ToString() + "' where username='" + Session["username"].ToString().Replace("'", "''") + "'";
                List.ExeSql(sql1);

                Label1.Text = "软件开发：   样例工作室";
                showtime = System.DateTime.Now.Year + "年" + System.DateTime.Now.Month + "月" + System.DateTime.Now.Day + "日";

                ImageButton1.Attributes.Add("onclick", "javascript:return zx();");
                string str = "select * from qp_crm_username where username='" + Session["username"].ToString().Replace("'", "''") + "'";
                SqlDataReader dr = List.GetList(str);
                if (dr != null && dr.Read())
                {
                    Session["PostId"] = dr["PostId"];
                    Session["UnitId"] = dr["UnitId"];
                    Session["ResponId"] = dr["ResponId"];
                    // Session["perstr"] is the permission string that pages such as the KuFang
                    // list pass to QuanXianVis.
                    Session["perstr"] = dr["ResponQx"];
                }
                if (dr != null)
                {
                    dr.Close();
                }

                // The post id just copied into the session is turned into a display name through
                // TypeCode.
                showpost = List.TypeCode("qp_crm_PostName", Session["PostId"].ToString());    //绑定职位名称


                showrealname = Session["realname"].ToString();

                // datediff measures seconds between each stored lasttime and the database server's
                // getdate(), so a user who last loaded this page 11 seconds ago is not counted.
                string sql = "select count(A.id) from [qp_crm_username] as [A] where datediff(ss,lasttime,getdate())<=10";
                ViewState["zaixian"] = List.GetCount(sql);

                oaurl.Text = "";
                // Menu entries are emitted in paixu order as cells of a single table row. Each
                // links to meun/ plus its url column, targets the lform frame and shows its icon
                // from images/menu/.
                oaurl.Text += "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr>";
                string sql2 = "select * from qp_crm_url as A where 1=1  order by paixu asc";
                SqlDataReader dr2 = List.GetList(sql2);
                while (dr2 != null && dr2.Read())
                {
                    oaurl.Text += "<td style=\"width: 102px; height: 38px;\" align=\"left\"><ul id=\"UL1\"><li class=\"L22\"><a href=\"meun/" + dr2["url"] + "\" target=\"lform\"><span><img src=\"images/menu/" + dr2["pic"] + "\" width=\"16px\" height=\"16px\" border=\"0\"><b><font color=\"#ffffff\">" + dr2["urlname"] + "</font></b></span></a></li></ul></td>";
                }
                if (dr2 != null)
                {
                    dr2.Close();
                }
                oaurl.Text += "</tr></table>";
            }
        }


        /// <summary>
        /// The logout is logged before Session.Clear, and the browser is then sent to Default.aspx.
        /// The client function zx attached in Page_Load runs before the postback.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            List.InsertLog("注销系统", "注销系统");
            Session.Clear();
            Response.Redirect("Default.aspx");
        }

    }
}
