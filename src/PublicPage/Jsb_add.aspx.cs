/*
 * ASP.NET page that records a note against the customer whose id arrives in the query string.
 * Every load checks the session. The first load fills the customer name, id and today's date. The
 * button inserts a row from those fields and the session user, then closes the window.
 */
using System;

namespace mivetia.PublicPage
{
    public partial class Jsb_add : System.Web.UI.Page
    {
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no username in session, a script alerts and sends the parent window to the main
            // page, and Response.End stops further processing.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                // The query string must carry id, or ToString throws.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                Shijian.Text = DateTime.Now.ToShortDateString();
                BindAttribute();
            }
        }

        public void BindAttribute()
        {
            //绑定属性
            Shijian.Attributes.Add("readonly", "readonly");
            // The postback goes ahead only if the client-side chknull returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql;
            sql = "insert into qp_crm_Jishiben (KhId,Shijian,Neirong,Username,Realname,NowTimes) values ('";
            sql = sql + List.GetFormatStr(KhId.Text) + "','";
            sql = sql + List.GetFormatStr(Shijian.Text) + "','";
            sql = sql + List.GetFormatStr(Neirong.Text) + "','";
            sql = sql + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','";
            sql = sql + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','";
            // NowTimes takes the server's current short date.
            sql = sql + DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(sql);
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
