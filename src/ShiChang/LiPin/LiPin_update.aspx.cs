/*
 * Edits one qp_crm_LiPin row picked by the id query value. On the first request Page_Load fills
 * nine text boxes from that row. Button1_Click writes the same nine boxes back to that id, logs
 * the change and sends the browser to LiPin.aspx, while Button2_Click goes back without saving.
 * Page_Load runs before either click handler and ends the response when Session["username"] is
 * null, so neither button acts without a session.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
namespace mivetia.ShiChang.LiPin
{
    public partial class LiPin_update : System.Web.UI.Page
    {
        /// <summary>
        /// The page object is made anew for each request, so each request gets its own helper, used
        /// for both the load query and the update.
        /// </summary>
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            string sql;
            SqlDataReader rd;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                BindAttribute();

                // The boxes are filled only when the request is not a postback because Page_Load
                // runs before Button1_Click, and refilling them on postback would overwrite the
                // user's edits with the stored values. If no row matches, the boxes keep their
                // markup defaults.
                sql = "select * from qp_crm_LiPin where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                rd = List.GetList(sql);
                if (rd != null && rd.Read())
                {
                    Mingcheng.Text = rd["Mingcheng"].ToString();
                    DanJia.Text = rd["DanJia"].ToString();
                    ShuLiang.Text = rd["ShuLiang"].ToString();
                    Kucun.Text = rd["Kucun"].ToString();
                    Zongjia.Text = rd["Zongjia"].ToString();
                    Miaoshu.Text = rd["Miaoshu"].ToString();
                    ChangShang.Text = rd["ChangShang"].ToString();
                    JieQiaRen.Text = rd["JieQiaRen"].ToString();
                    LianXi.Text = rd["LianXi"].ToString();
                }
                if (rd != null)
                {
                    rd.Close();
                }
            }
        }
        /// <summary>
        /// 绑定控件事件
        /// </summary>
        public void BindAttribute() 
        {
            // A false result from an onclick handler cancels the submit, so each button posts back
            // only when its page script function returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {           
            // The id goes through int.Parse while the string is built, so a missing or non-numeric
            // id throws before ExeSql runs and nothing is written. The nine columns are the same
            // ones Page_Load reads.
            string sql = "Update qp_crm_LiPin   Set Mingcheng='" + List.GetFormatStr(Mingcheng.Text) + "'" +
                 ",DanJia='" + List.GetFormatStr(DanJia.Text) + "'" +
                 ",ShuLiang='" + List.GetFormatStr(ShuLiang.Text) + "'" +
                 ",Kucun='" + List.GetFormatStr(Kucun.Text) + "'" +
                 ",Zongjia='" + List.GetFormatStr(Zongjia.Text) + "'" +
                 ",Miaoshu='" + List.GetFormatStr(Miaoshu.Text) + "'" +
                 ",ChangShang='" + List.GetFormatStr(ChangShang.Text) + "'" +
                 ",JieQiaRen='" + List.GetFormatStr(JieQiaRen.Text) + "'" +
                 ",LianXi='" + List.GetFormatStr(LianXi.Text) + "'" +
                 "  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            List.InsertLog("修改礼品[" + Mingcheng.Text + "]", "礼品管理");


            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='LiPin.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPin.aspx");
        }

    }
}
