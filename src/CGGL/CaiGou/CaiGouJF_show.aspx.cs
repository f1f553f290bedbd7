/*
 * Displays one delivery-plan row from qp_crm_CaiGouJF, chosen by the query-string id, with edit
 * and delete buttons for it. On first load Page_Load passes permission codes for both buttons,
 * wires a client confirmation to delete, and fills the labels from the row; later postbacks keep
 * those values through view state. UpdateData_Click hands the same id to CaiGouJF_update.aspx.
 * DelData_Click deletes the row, logs it and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.CGGL.CaiGou
{
    public class CaiGouJF_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label CgName;
        protected Label CpName;
        protected Label ShijianJh;
        protected Label Shuliang;
        protected Label Jieshouren;
        protected Label Beizhu;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox CgId;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {


                    // ToString throws if Session["perstr"] is missing, even when username is set.
                    // Each button is passed its own code along with the same permission string.
                    List.QuanXianVis(UpdateData, "eeee3d", Session["perstr"].ToString());
                    List.QuanXianVis(DelData, "eeee3e", Session["perstr"].ToString());
                    // A false return from zx() cancels the postback, so DelData_Click runs only
                    // after the client check passes.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");
                    string webUrl = "select * from qp_crm_CaiGouJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader myReader = List.GetList(webUrl);
                    if (myReader != null && myReader.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", myReader["CgId"].ToString());
                        CgId.Text = myReader["CgId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", myReader["CpId"].ToString());
                        CpId.Text = myReader["CpId"].ToString();
                        // DateTime.Parse throws on an empty or unparsable ShijianJh or NowTimes
                        // value.
                        ShijianJh.Text = DateTime.Parse(myReader["ShijianJh"].ToString()).ToShortDateString();
                        Shuliang.Text = myReader["Shuliang"].ToString();
                        Jieshouren.Text = myReader["Jieshouren"].ToString();
                        Beizhu.Text = myReader["Beizhu"].ToString();
                        Realname.Text = myReader["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(myReader["NowTimes"].ToString()).ToShortDateString();
                    }
                    if (myReader != null)
                    {
                        myReader.Close();
                    }
                }

            }
        }
        protected void UpdateData_Click(object sender, EventArgs e)
        {

            Response.Redirect("CaiGouJF_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");

        }
        protected void DelData_Click(object sender, EventArgs e)
        {

            string webUrl = "  Delete from qp_crm_CaiGouJF  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(webUrl);
            // CpName.Text still holds the product name set on first load and carried in view
            // state, so the log names the product even though its row is already deleted.
            List.InsertLog("删除交付计划[" + CpName.Text + "]", "采购订单");
            Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>");
        }
    }
}
