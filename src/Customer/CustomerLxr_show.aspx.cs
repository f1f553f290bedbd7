/*
 * Shows one qp_crm_CustomerLxr record, picked by the id query-string value, as read-only labels.
 * Page_Load sends requests with no session user back to the main page. On the first request it
 * reads the row, turns KhId and FenLei into names through List.TypeCode, and closes the reader.
 * Postbacks leave the labels as they are.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.Customer
{
    public partial class CustomerLxr_show : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                // The row is chosen by id only; when no row matches, the labels keep their markup
                // defaults and no message is shown.
                string Sql = "select * from qp_crm_CustomerLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader rsd = List.GetList(Sql);
                if (rsd != null && rsd.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", rsd["KhId"].ToString());
                    KhId.Text = rsd["KhId"].ToString();
                    XingMing.Text = rsd["XingMing"].ToString();
                    XingBie.Text = rsd["XingBie"].ToString();
                    FenLei.Text = List.TypeCode("qp_crm_DataFile", rsd["FenLei"].ToString());
                    Yewu.Text = rsd["Yewu"].ToString();
                    Chengwei.Text = rsd["Chengwei"].ToString();
                    // Leixing "1" shows as 联系人 and "2" as 主联系人 by string replacement, so the
                    // display is one word only when the value is a single code.
                    Leixing.Text = rsd["Leixing"].ToString().Replace("1", "联系人").Replace("2", "主联系人");
                    Buwen.Text = rsd["Buwen"].ToString();
                    Zhiwu.Text = rsd["Zhiwu"].ToString();
                    Dianhu.Text = rsd["Dianhu"].ToString();
                    Youjian.Text = rsd["Youjian"].ToString();
                    YidongDH.Text = rsd["YidongDH"].ToString();
                    JiatingDH.Text = rsd["JiatingDH"].ToString();
                    qq.Text = rsd["qq"].ToString();
                    msn.Text = rsd["msn"].ToString();
                    Chuanzhen.Text = rsd["Chuanzhen"].ToString();
                    YouBian.Text = rsd["YouBian"].ToString();
                    JiatingDz.Text = rsd["JiatingDz"].ToString();
                    Shengri.Text = rsd["Shengri"].ToString();
                    AiHao.Text = rsd["AiHao"].ToString();
                    ZhengJianLx.Text = rsd["ZhengJianLx"].ToString();
                    ZhengJianHm.Text = rsd["ZhengJianHm"].ToString();
                    Beizhu.Text = List.TbToLb(rsd["Beizhu"].ToString());
                    Realname.Text = rsd["Realname"].ToString();
                    // Only SetTimes goes through DateTime.Parse and ToShortDateString; Shengri is
                    // shown exactly as stored.
                    SetTimes.Text = DateTime.Parse(rsd["SetTimes"].ToString()).ToShortDateString();
                }
                // The reader is closed whether or not a row was read.
                if (rsd != null)
                {
                    rsd.Close();
                }
            }            

        }
    }
}
