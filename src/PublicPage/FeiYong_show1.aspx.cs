/*
 * Shows one expense record, chosen by the query-string id, as read-only labels, once the session
 * check has passed. The customer and category ids are turned into names with TypeCode, the dates
 * are shown as short dates, and the numeric approval status is turned into text. When no record
 * matches, the labels are left empty and no message is shown.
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
    public partial class FeiYong_show1 : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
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

                string Sql;
    
                //绑定修改数据
                Sql = "select * from qp_crm_FeiYong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    // Shijian and NowTimes are both parsed, so a null in either column throws a
                    // FormatException before the rest of the labels are set.
                    Shijian.Text = System.DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                    KhId.Text = dr["KhId"].ToString();
                    jine.Text = dr["jine"].ToString();
                    Piaoshu.Text = dr["Piaoshu"].ToString();
                    Leibie.Text = List.TypeCode("qp_crm_DataFile", dr["Leibie"].ToString());
                    Yongtu.Text = dr["Yongtu"].ToString();
                    // Unlike the other detail pages, Beizhu is shown as raw text here without
                    // TbToLb.
                    Beizhu.Text = dr["Beizhu"].ToString();
                    // Status codes map as follows: "1" is waiting for approval, "2" is approved
                    // and "3" is rejected.
                    Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待审批").Replace("2", "通过审批").Replace("3", "拒绝审批");
                    SpRealname.Text = dr["SpRealname"].ToString();
                    Realname.Text = dr["Realname"].ToString();
                    NowTimes.Text = System.DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();



                }
                // Closed after binding whether or not a row was read.
                if (dr != null)
                {
                    dr.Close();
                }
           }
        }
    }
}
