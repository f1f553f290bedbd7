/*
 * Shows one supplier contact from qp_crm_GongyinShangLxr, chosen by the id query parameter, with
 * buttons to edit or delete it. On the first request the session permission string decides whether
 * each button is shown, then a single reader fills the labels and resolves the supplier and
 * category ids to names. Edit redirects to the update page with the same id. Delete removes the
 * row, logs it with the contact's name and closes the window.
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

namespace mivetia.PublicPage
{
    public partial class GysLxr_show : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // QuanXianVis receives the button, a permission code and Session["perstr"]; the
                // ToString call throws if perstr is missing from session even when username is
                // present.
                List.QuanXianVis(UpdateData, "hhhh2d", Session["perstr"].ToString());
                List.QuanXianVis(DelData, "hhhh2e", Session["perstr"].ToString());
                // Delete first calls the client function zx, and a false return cancels the
                // postback.
                DelData.Attributes.Add("onclick", "javascript:return zx();");
                string strsql = "select * from qp_crm_GongyinShangLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    // KhId here holds a supplier id, so its display name comes from the Mingcheng
                    // column of qp_crm_GongyinShang through TypeCodecrm instead of TypeCode.
                    KhName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    XingMing.Text = dr["XingMing"].ToString();
                    XingBie.Text = dr["XingBie"].ToString();
                    FenLei.Text = List.TypeCode("qp_crm_DataFile", dr["FenLei"].ToString());
                    Yewu.Text = dr["Yewu"].ToString();
                    Chengwei.Text = dr["Chengwei"].ToString();
                    // Leixing "1" shows as 联系人 (contact) and "2" as 主联系人 (main contact); any other
                    // value shows as stored.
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
                    // Beizhu goes through TbToLb before display, unlike the other plain fields.
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                }
                if (dr != null) dr.Close();
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            // The id passes through GetFormatStr before it is placed in the redirect URL.
            Response.Redirect("GysLxr_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // The row to delete is chosen by the query-string id, not by any value on the page.
            string strsql = "  Delete from qp_crm_GongyinShangLxr  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(strsql);
            // XingMing still holds the name set on the first load, restored from view state on
            // this postback, so the log names the deleted contact.
            List.InsertLog("删除联系人" + XingMing.Text + "", "供应商联系人");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }
    }
}
