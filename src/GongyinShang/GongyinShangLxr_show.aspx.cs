/*
 * Shows one supplier-contact record read-only. On the first GET by a logged-in user, it reads the
 * row whose id comes from the query string and copies each column into a label. The category and
 * supplier columns are turned into display names through the Db helper, and the reader is closed
 * once the labels are filled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.GongyinShang
{
    public class GongyinShangLxr_show : System.Web.UI.Page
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
        protected Label Dianhu;
        protected Label Youjian;
        protected Label YidongDH;
        protected Label JiatingDH;
        protected Label qq;
        protected Label msn;
        protected Label Chuanzhen;
        protected Label YouBian;
        protected Label JiatingDz;
        protected Label Shengri;
        protected Label AiHao;
        protected Label ZhengJianLx;
        protected Label ZhengJianHm;
        protected Label Beizhu;
        protected TextBox KhId;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing session user sends the parent window back to the main page and ends the
            // response before any query runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    string Clsql = "select * from qp_crm_GongyinShangLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(Clsql);
                    // If no row matches the id, every label keeps its markup text and only the
                    // reader close below runs.
                    if (dr != null && dr.Read())
                    {
                        // The raw KhId is also kept in a text box alongside the resolved supplier
                        // name.
                        KhName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        XingMing.Text = dr["XingMing"].ToString();
                        XingBie.Text = dr["XingBie"].ToString();
                        FenLei.Text = List.TypeCode("qp_crm_DataFile", dr["FenLei"].ToString());
                        Yewu.Text = dr["Yewu"].ToString();
                        Chengwei.Text = dr["Chengwei"].ToString();
                        // A stored "1" or "2" is replaced with its display text; a value
                        // containing neither digit is shown as stored.
                        Leixing.Text = dr["Leixing"].ToString().Replace("1", "联系人").Replace("2", "主联系人");
                        Buwen.Text = dr["Buwen"].ToString();
                        Zhiwu.Text = dr["Zhiwu"].ToString();
                        Dianhu.Text = dr["Dianhu"].ToString();
                        Youjian.Text = dr["Youjian"].ToString();
                        YidongDH.Text = dr["YidongDH"].ToString();
                        JiatingDH.Text = dr["JiatingDH"].ToString();
                        qq.Text = dr["qq"].ToString();
                        msn.Text = dr["msn"].ToString();
                        Chuanzhen.Text = dr["Chuanzhen"].ToString();
                        YouBian.Text = dr["YouBian"].ToString();
                        JiatingDz.Text = dr["JiatingDz"].ToString();
                        Shengri.Text = dr["Shengri"].ToString();
                        AiHao.Text = dr["AiHao"].ToString();
                        ZhengJianLx.Text = dr["ZhengJianLx"].ToString();
                        ZhengJianHm.Text = dr["ZhengJianHm"].ToString();
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    }
                    // This null check matches the one above, so a null reader is neither read nor
                    // closed.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
    }
}
