/*
 * Shows one customer-service record with update and delete buttons. On the first request it sets
 * who may see each button from the session permission string, then fills the labels from the
 * record chosen by the query-string id. The update button sends the user to the edit page with the
 * same id. The delete button removes the row, writes a log entry using the subject label that view
 * state has kept from the first load, and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace mivetia.PublicPage
{
    public partial class KeFu_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            ////*************判断登陆超时*************
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            //*************初始化*************
            if (!Page.IsPostBack)
            {
                //权限设置
                List.QuanXianVis(UpdateData, "dddd4d", Session["perstr"].ToString());
                List.QuanXianVis(DelData, "dddd4e", Session["perstr"].ToString());
                //删除
                DelData.Attributes.Add("onclick", "javascript:return zx();");

                string Sql;
    
                //绑定修改数据
                Sql = "select * from qp_crm_KeFu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    Zhuti.Text = dr["Zhuti"].ToString();
                    Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                    Fangshi.Text = List.TypeCode("qp_crm_DataFile", dr["Fangshi"].ToString());
                    // The start and end times are shown as stored, with no date formatting, unlike
                    // the NowTimes fields on the sibling pages.
                    KaishiSj.Text = dr["KaishiSj"].ToString();
                    JieshuSj.Text = dr["JieshuSj"].ToString();
                    LianXiRen.Text = dr["LianXiRen"].ToString();
                    // Four status codes: "1" needs no handling, "2" not handled, "3" in progress,
                    // "4" done.
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "无需处理").Replace("2", "未处理").Replace("3", "处理中").Replace("4", "处理完成");
                    Zhixingren.Text = dr["Zhixingren"].ToString();
                    Fuwu.Text = List.TbToLb(dr["Fuwu"].ToString());
                    Fankui.Text = List.TbToLb(dr["Fankui"].ToString());
                    Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());



                }
                if (dr != null)
                {
                    dr.Close();
                }
           }
        }

        /// <summary>
        /// The id is read again from the query string, which a postback keeps because the form
        /// posts back to the same URL.
        /// </summary>
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("KeFu_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // The delete is keyed only on the id, and the window is closed whether or not a row
            // was actually removed.
            string Sql = "  Delete from qp_crm_KeFu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(Sql);

            // Zhuti.Text is not reloaded on postback, so it still holds the subject from the first
            // load and names the deleted record in the log.
            List.InsertLog("删除客户服务[" + Zhuti.Text + "]", "客户服务");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }
}
}
