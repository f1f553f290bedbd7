/*
 * Creates a qp_crm_JianKong row that pairs a Zg username and real name with an Ry username and
 * real name. Button1_Click first looks for a row with the same ZgUsername. If one exists, it shows
 * an alert and stops. Otherwise it inserts the four text box values, logs the action and returns
 * to JianKong.aspx.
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

namespace mivetia.SystemManage
{
    public partial class JianKong_add : System.Web.UI.Page
    {
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                BindAttribute();
            }
        }
        /// <summary>
        /// 绑定控件事件
        /// </summary>
        public void BindAttribute()
        {
            // This is set as an HTML attribute rather than through the ReadOnly property. The
            // browser blocks typing, yet the value the field holds when the form is posted still
            // reaches the insert in Button1_Click.
            ZgRealname.Attributes.Add("readonly", "readonly");
            RyRealname.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";           
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql = "select * from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(ZgUsername.Text) + "'";
            SqlDataReader rd = List.GetList(sql);
            // Only ZgUsername is checked here, so this check lets a RyUsername repeat across rows.
            // The reader is closed on both branches before the alert or the insert runs.
            if (rd != null && rd.Read())
            {
                rd.Close();
                Response.Write("<script language=javascript>alert('职员领导已存在！');</script>");
                return;
            }
            if (rd != null)
            {
                rd.Close();
            }


            sql = "insert into qp_crm_JianKong (ZgUsername,ZgRealname,RyUsername,RyRealname) " +
                  "values ('" + List.GetFormatStr(ZgUsername.Text) +
                  "','" + List.GetFormatStr(ZgRealname.Text) +
                   "','" + List.GetFormatStr(RyUsername.Text) +
                   "','" + List.GetFormatStr(RyRealname.Text) +
                "')";
            List.ExeSql(sql);
            List.InsertLog("新增销售监控设置", "销售监控设置");


            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='JianKong.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("JianKong.aspx");
        }
    }
}
