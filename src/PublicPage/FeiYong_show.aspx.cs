/*
 * Shows one expense record from qp_crm_FeiYong, picked by the id query-string value, and offers
 * edit and delete buttons. On first load it sets button visibility from the session's perstr
 * permission string, adds a client-side confirm to delete, and fills the labels from the record.
 * Edit redirects with the same id. Delete removes the row, logs it with the customer name already
 * on screen, and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using ixvetro.Public;


namespace mivetia.PublicPage
{
    public class FeiYong_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label KhName;
        protected Label Shijian;
        protected Label jine;
        protected Label Piaoshu;
        protected Label Leibie;
        protected Label Yongtu;
        protected Label Beizhu;
        protected Label Zhuangtai;
        protected Label SpRealname;
        protected Label Realname;
        protected Label NowTimes;
        protected TextBox KhId;

        private Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
         if (Session["username"] == null)
                {
                    Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                    Response.End();
                }
                else
                {
                    if (!this.IsPostBack)
                    {
                        // Each button is checked against its own permission code;
                        // Session["perstr"] must be set, or ToString throws.
                        List.QuanXianVis(UpdateData, "bbbb6d", Session["perstr"].ToString());  //修改
                      List.QuanXianVis(DelData, "bbbb6e", Session["perstr"].ToString());    //删除
                      // Returning false from the client function zx cancels the postback, so
                      // DelData_Click runs only when it returns true.
                      DelData.Attributes.Add("onclick", "javascript:return zx();");
                        string sql = "select * from qp_crm_FeiYong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                        SqlDataReader dr = List.GetList(sql);
                        // When no row matches, the labels keep their markup defaults; dr is closed
                        // in either case.
                        if (dr != null && dr.Read())
                        {
                            KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                            // The stored value is parsed back to DateTime and shown as a short
                            // date, which drops the time part.
                            Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                            KhId.Text=dr["KhId"].ToString();
                            jine.Text = dr["jine"].ToString();
                            Piaoshu.Text = dr["Piaoshu"].ToString();
                            Leibie.Text = List.TypeCode("qp_crm_DataFile", dr["Leibie"].ToString());
                            Yongtu.Text = dr["Yongtu"].ToString();
                            Beizhu.Text = dr["Beizhu"].ToString();
                            // Maps status codes 1, 2 and 3 to waiting, approved and rejected text,
                            // e.g. "2" is shown as approved.
                            Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待审批").Replace("2", "通过审批").Replace("3", "拒绝审批");
                            SpRealname.Text = dr["SpRealname"].ToString();
                            Realname.Text = dr["Realname"].ToString();
                            NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();

                        }
                        if (dr != null)
                            dr.Close();
                    }


                }
            }
        
        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("FeiYong_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }
        protected void DelData_Click(object sender, EventArgs e)
        {
            // Uses the query-string id again, so the row deleted is the one that was displayed.
            string sql = "  Delete from qp_crm_FeiYong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // KhName.Text is not reloaded on postback; it keeps the value set on first load,
            // restored from view state.
            List.InsertLog("删除销售费用[" + KhName.Text + "]", "销售费用");
            Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
        }

    }
}
