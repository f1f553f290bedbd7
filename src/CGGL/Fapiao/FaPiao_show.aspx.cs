/*
 * Shows one invoice from qp_crm_Fapiao, chosen by the id query value, as read-only labels. On
 * first load it reads the row, passes CgId and Leixing to TypeCodecrm and TypeCode and shows what
 * they return, formats both dates, and maps the Huikuan code to a paid or unpaid label; postbacks
 * load nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.Fapiao
{
    public partial class FaPiao_show : System.Web.UI.Page
    {
        /// <summary>
        /// 页面所用到针对数据库相关操作的对象实例
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// 页面所用到针对网页界面下拉列表绑定操作的对象实例
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a login session the parent frame is sent to /main_d.aspx and the request
            // ends here.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                string sql = "select * from qp_crm_Fapiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(sql);
                // A null reader or no matching row leaves every label empty.
                if (dr != null && dr.Read())
                {
                    this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                    this.CgId.Text = dr["CgId"].ToString();
                    this.Neirong.Text = dr["Neirong"].ToString();
                    // DateTime.Parse throws if Riqi, or NowTimes below, is empty or not a date.
                    this.Riqi.Text = System.DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    this.Leixing.Text = List.TypeCode("qp_crm_DataFile", dr["Leixing"].ToString());
                    this.Jine.Text = dr["Jine"].ToString();
                    this.Haoma.Text = dr["Haoma"].ToString();
                    this.Qici.Text = dr["Qici"].ToString();
                    this.JingShouren.Text = dr["JingShouren"].ToString();
                    // Replace works on the whole text: '1' becomes 未付款 and '2' becomes 已付款, the
                    // value AddFuKuanJLKP sets after a payment. The first result holds no '2', so
                    // the second Replace cannot alter it, and any other code is shown unchanged.
                    this.Huikuan.Text = dr["Huikuan"].ToString().Replace("1", "未付款").Replace("2", "已付款");
                    this.Beizhu.Text = dr["Beizhu"].ToString();
                    this.Realname.Text = dr["Realname"].ToString();
                    this.NowTimes.Text = System.DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                }
                if (dr != null)
                {
                    // The reader is closed whether or not a row was read.
                    dr.Close();
                }
            }
        }
    }
}
