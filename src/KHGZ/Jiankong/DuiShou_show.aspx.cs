/*
 * Shows one qp_crm_DuiShou record read-only. If the session has no username, it writes a script
 * that alerts and sends the parent window to /main_d.aspx, then ends the response. Otherwise, on
 * the first non-postback request, it selects the row whose id matches the query string, copies its
 * columns into labels and the KhId text box, and closes the reader.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.KHGZ.Jiankong
{
    public partial class DuiShou_show : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String SqlNode;
            SqlDataReader Reader_Node;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                //判断记录是否存在
                if (!Page.IsPostBack)
                {
                    SqlNode = "select * from qp_crm_DuiShou where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    Reader_Node = List.GetList(SqlNode);
                    // A null reader or a result with no rows leaves every control at its markup
                    // default. Only the first row returned is used.
                    if (Reader_Node != null && Reader_Node.Read())
                    {
                        // KhName and Nengli show List.TypeCode output for the stored values,
                        // looked up against qp_crm_Customer and qp_crm_DataFile. KhId keeps the
                        // raw column value.
                        KhName.Text = List.TypeCode("qp_crm_Customer", Reader_Node["KhId"].ToString());
                        KhId.Text = Reader_Node["KhId"].ToString();
                        Mingcheng.Text = HttpUtility.HtmlEncode(Reader_Node["Mingcheng"].ToString());
                        Baojia.Text = HttpUtility.HtmlEncode(Reader_Node["Baojia"].ToString());
                        Nengli.Text =List.TypeCode("qp_crm_DataFile",Reader_Node["Nengli"].ToString());
                        Chanpin.Text = HttpUtility.HtmlEncode(Reader_Node["Chanpin"].ToString());
                        Youshi.Text = HttpUtility.HtmlEncode(Reader_Node["Youshi"].ToString());
                        Lieshi.Text = HttpUtility.HtmlEncode(Reader_Node["Lieshi"].ToString());
                        Celue.Text = HttpUtility.HtmlEncode(Reader_Node["Celue"].ToString());
                        Beizhu.Text = HttpUtility.HtmlEncode(Reader_Node["Beizhu"].ToString());
                        Realname.Text = HttpUtility.HtmlEncode(Reader_Node["Realname"].ToString());
                        // DateTime.Parse throws on an empty or unparsable NowTimes value.
                        // Otherwise only the date part is shown, in the server culture's short
                        // date format.
                        NowTimes.Text = DateTime.Parse(Reader_Node["NowTimes"].ToString()).ToShortDateString();
                    }
                    // This sits outside the Read branch, so a reader that returned no rows is
                    // still closed.
                    if (Reader_Node != null)
                    {
                        Reader_Node.Close();
                    }
                }
            }
        }
        /// <summary>
        /// This is a field initializer, so each page instance gets its own Db before Page_Load
        /// runs.
        /// </summary>
        Db List = new Db();
    }
}
