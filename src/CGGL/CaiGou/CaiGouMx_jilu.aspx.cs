/*
 * Shows one qp_crm_CaiGouMx row, chosen by the id query-string value, and records a delivery
 * against it. The first GET fills the form from that row. Submitting writes a qp_crm_CaiGouJF row,
 * marks the detail row delivered and closes the window. Each request first checks the session and
 * stops with a redirect script if the login has expired.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouMx_jilu : System.Web.UI.Page
    {
        Db List = new Db();

        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so nothing below runs for an expired
                // session.
                Response.End();
            }
            else
            {
                // Fields are filled only on the first GET. On postback the text boxes keep their
                // posted values, and Button1_Click reads those.
                if (!this.Page.IsPostBack)
                {
                    string Tsql = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Tsql);
                    if (dr != null && dr.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        // CgId and CpId keep the raw ids, so the insert stores ids while CgName
                        // and CpName show looked-up names.
                        CgId.Text = dr["CgId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        // ShijianJh must hold a parsable date, because DateTime.Parse throws on an
                        // empty value. The result is shown in the server culture's short date
                        // form.
                        ShijianJh.Text = DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();
                        Shuliang.Text = dr["Shuliang"].ToString();

                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    BindAttribute();//绑定客户端事件
                }
            }
        }
        //绑定客户端事件
        public void BindAttribute()
        {
            // A readonly HTML attribute, unlike the TextBox ReadOnly property, still lets ASP.NET
            // accept the posted value on postback.
            CgName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // Username and Realname come from the session, and NowTimes is today's short date. The
            // rest copies the row's ids, date and quantity plus the typed receiver and note.
            string Cstr = "insert into qp_crm_CaiGouJF (Username,Realname,NowTimes,CgId,CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(this.CgId.Text) + "','" + List.GetFormatStr(this.CpId.Text) + "','" + List.GetFormatStr(this.ShijianJh.Text) + "','" + List.GetFormatStr(this.Shuliang.Text) + "','" + List.GetFormatStr(this.Jieshouren.Text) + "','" + List.GetFormatStr(this.Beizhu.Text) + "')";
            List.ExeSql(Cstr);

            //同过ID作为条件更新交付状态
            string Cstr1 = "Update qp_crm_CaiGouMx   Set  JfJL='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            // JfJL 2 is the code CaiGouMx_show1 renders as 已交付. int.Parse needs a numeric id and
            // runs only after the insert above has executed.
            List.ExeSql(Cstr1);

            List.InsertLog("新增交付记录[" + this.CpName.Text + "]", "交付记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
