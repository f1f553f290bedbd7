/*
 * Read-only view of one customer contact for a supervising user. The query returns the contact
 * only when its customer is not deleted and the customer's owner is in the current user's
 * RyUsername list in qp_crm_JianKong. An id outside that scope leaves every label empty. On first
 * load the row fills the labels, resolving the customer and category ids through TypeCode and
 * passing the note through TbToLb.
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
namespace mivetia.Customer.Jiankong
{
    public partial class CustomerLxr_show : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the request. The Session["username"].ToString() call below depends on this
                // check, because it would throw on null.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // Comma-wrapped membership test: with RyUsername 'a,b' and owner 'b', ',b,' is
                    // found in ',a,b,'. If the user has no qp_crm_JianKong row, the concatenation
                    // is NULL and no contact is returned.
                    string sql = "select A.* from [qp_crm_CustomerLxr] as [A]  inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and CHARINDEX(','+C.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Session["username"].ToString()) + "')+',') > 0 and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr;
                    dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        // KhId is resolved to a customer name here and also kept raw in the KhId
                        // text box.
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());


                        KhId.Text = dr["KhId"].ToString();
                        XingMing.Text = dr["XingMing"].ToString();
                        XingBie.Text = dr["XingBie"].ToString();
                        FenLei.Text = List.TypeCode("qp_crm_DataFile", dr["FenLei"].ToString());
                        Yewu.Text = dr["Yewu"].ToString();
                        Chengwei.Text = dr["Chengwei"].ToString();
                        // Type 1 shows the plain contact word and type 2 the main-contact word.
                        // The first replacement adds no digit, so the second call touches only an
                        // original 2.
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
                        // Shown as the raw column text with no date parsing, so an empty birthday
                        // shows nothing and does not throw.
                        Shengri.Text = dr["Shengri"].ToString();
                        AiHao.Text = dr["AiHao"].ToString();
                        ZhengJianLx.Text = dr["ZhengJianLx"].ToString();
                        ZhengJianHm.Text = dr["ZhengJianHm"].ToString();
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    }
                    if (dr != null)
                    {
                        // Closed whether or not a row was read.
                        dr.Close();
                    }
                }
            }
        }
    }
}
