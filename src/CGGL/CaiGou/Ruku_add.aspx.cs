/*
 * Creates a purchase inbound record in qp_crm_RuKu for the purchase order whose id arrives in the
 * query string. Page_Load checks the session, then on first load shows the order's Zhuti, fills
 * the warehouse list and sets the date to today. Button1_Click inserts the record with Zhuangtai
 * 1, looks up the new id as the newest matching row for the same warehouse and user, logs, and
 * redirects to RuKuMx.aspx. Button3_Click inserts and logs only, then closes the popup.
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

namespace mivetia.CGGL.CaiGou
{
    public partial class Ruku_add : System.Web.UI.Page
    {
        /// <summary>
        /// One Db instance per page request; every handler uses it, and it is passed into the
        /// drop-down binder.
        /// </summary>
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built before the session check, so the binder exists on postbacks as well as on the
            // first load.
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so nothing below runs without a logged-in
                // user.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // The id query value is required: if it is missing, ToString throws on null.
                    this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", Request.QueryString["id"].ToString());
                    BindAttribute();


                    string sql = "select * from qp_crm_KuFang";
                    list.Bind_DropDownList_kong(CkId, sql, "id", "Name");
                    // Uses the server culture's short date format, and the posted text is stored
                    // as it stands.
                    Riqi.Text = DateTime.Now.ToShortDateString();
                }
            }
        }
        public void BindAttribute()
        {
            // These are HTML attributes, not the ReadOnly property, so the browser blocks typing
            // but the posted Riqi value is still read in both click handlers.
            CgName.Attributes.Add("readonly", "readonly");

            Riqi.Attributes.Add("readonly", "readonly");
            // The client check runs first, and returning false cancels the postback, so the
            // matching click handler never fires.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button3.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql;
            sql = "insert into qp_crm_RuKu (Biaoti,CgId,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(Biaoti.Text) + "','" + List.GetFormatStr(Request.QueryString["id"].ToString()) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(sql);


            string sql2;
            // Finds the row just inserted as the highest id with this warehouse, status 1 and
            // user. If nothing matches, no log entry is written and the page just renders again.
            sql2 = "select top 1 id  from qp_crm_RuKu where CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and Zhuangtai=1 and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' order by id desc";


            SqlDataReader dr;
            dr = List.GetList(sql2);
            if (dr.Read())
            {
                string newId = dr["id"].ToString();
                // Closed before Redirect, because Redirect ends the response and the Close below
                // the if would not run.
                dr.Close();
                List.InsertLog("新增采购入库：" + this.Biaoti.Text + "", "采购入库");
                Response.Redirect("RuKuMx.aspx?id=" + newId + "");
            }
            dr.Close();
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            string sql;
            // Same insert as Button1_Click, but the new id is never looked up, and the popup
            // closes instead of moving on to the detail page.
            sql = "insert into qp_crm_RuKu (Biaoti,CgId,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(Biaoti.Text) + "','" + List.GetFormatStr(Request.QueryString["id"].ToString()) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(sql);

            List.InsertLog("新增采购入库：" + this.Biaoti.Text + "", "采购入库");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
