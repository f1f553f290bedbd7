/*
 * Shows one customer contact read-only. After the login check, the first request selects the
 * qp_crm_CustomerLxr row whose id comes in the query string and copies its columns into labels.
 * Coded columns become display text, through TypeCode lookups or fixed string replacements, and
 * the creation time is cut to a date. Postbacks skip the query and leave the labels as view state
 * restores them.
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

namespace mivetia.PublicPage
{
    public class Lxr_show1 : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected Label XingMing;
        protected Label XingBie;
        protected Label FenLei;
        protected Label Yewu;
        protected Label Chengwei;
        protected Label Leixing;
        protected Label Buwen;
        protected Label Zhiwu;
        protected Label Beizhu;
        protected Label Dianhu;
        protected Label Youjian;
        protected Label YidongDH;
        protected Label YouBian;
        protected Label qq;
        protected Label JiatingDz;
        protected Label Shengri;
        protected Label AiHao;
        protected Label ZhengJianLx;
        protected Label ZhengJianHm;
        protected Label Realname;
        protected Label SetTimes;
        protected TextBox KhId;

        Db List = new Db();
        BindDrowDownList list = null;//声明下拉框数据源类
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // With no username in the session, the script alerts and sends the parent frame to the
            // entry page, and Response.End stops the handler so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                string Sql = "select * from qp_crm_CustomerLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader reader = List.GetList(Sql);
                // GetList may return null, so both the null test and Read guard the copying; when
                // no row matches, every label keeps its markup text.
                if (reader != null && reader.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", reader["KhId"].ToString());
                    KhId.Text = reader["KhId"].ToString();
                    XingMing.Text = reader["XingMing"].ToString();
                    XingBie.Text = reader["XingBie"].ToString();
                    FenLei.Text = List.TypeCode("qp_crm_DataFile", reader["FenLei"].ToString());
                    Yewu.Text = reader["Yewu"].ToString();
                    Chengwei.Text = reader["Chengwei"].ToString();
                    // Replace acts on every occurrence, so a stored 1 shows as 联系人 and a stored 2
                    // as 主联系人; any other value is shown as stored.
                    Leixing.Text = reader["Leixing"].ToString().Replace("1", "联系人").Replace("2", "主联系人");
                    Buwen.Text = reader["Buwen"].ToString();
                    Zhiwu.Text = reader["Zhiwu"].ToString();
                    Dianhu.Text = reader["Dianhu"].ToString();
                    Youjian.Text = reader["Youjian"].ToString();
                    YidongDH.Text = reader["YidongDH"].ToString();
                    qq.Text = reader["qq"].ToString();
                    YouBian.Text = reader["YouBian"].ToString();
                    JiatingDz.Text = reader["JiatingDz"].ToString();
                    Shengri.Text = reader["Shengri"].ToString();
                    AiHao.Text = reader["AiHao"].ToString();
                    ZhengJianLx.Text = reader["ZhengJianLx"].ToString();
                    ZhengJianHm.Text = reader["ZhengJianHm"].ToString();
                    Beizhu.Text = List.TbToLb(reader["Beizhu"].ToString());
                    Realname.Text = reader["Realname"].ToString();
                    // DateTime.Parse reads the column's string form and ToShortDateString drops
                    // the time in the server culture; an empty or unparsable value throws here,
                    // before the reader is closed.
                    SetTimes.Text = System.DateTime.Parse(reader["SetTimes"].ToString()).ToShortDateString();
                }
                // The reader is closed only on the first-request path, and only when GetList
                // returned one.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
