/*
 * Records a delivery against one qp_crm_CaiGouMx line, chosen by the query-string id. On the first
 * request Page_Load reads that line and copies its CgId, CpId, ShijianJh and Shuliang into the
 * form, with names from TypeCodecrm. Button1_Click inserts a qp_crm_CaiGouJF row from those fields
 * plus Jieshouren and Beizhu. It then sets the line's JfJL to '2', logs the action, reloads the
 * opener and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.CaiGouJF
{
    public partial class AddCaiGouMxJF : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null) //用户未登录
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request here, so the form is never filled or saved for a
                // session with no username.
                Response.End();
            }
            else                               //用户已登录
            {
                if (!Page.IsPostBack)
                {
                    // The id here selects the qp_crm_CaiGouMx line, not a qp_crm_CaiGouJF row.
                    string sql0 = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader reader0;
                    reader0 = List.GetList(sql0);
                    // With no matching line the boxes stay empty, and Button1_Click would insert
                    // empty CgId and CpId.
                    if (reader0 != null && reader0.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", reader0["CgId"].ToString());
                        CgId.Text = reader0["CgId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader0["CpId"].ToString());
                        CpId.Text = reader0["CpId"].ToString();
                        // ShijianJh is reduced to its short date text, and that text is what
                        // Button1_Click inserts.
                        ShijianJh.Text = DateTime.Parse(reader0["ShijianJh"].ToString()).ToShortDateString();
                        Shuliang.Text = reader0["Shuliang"].ToString();
                    }
                    if (reader0 != null)
                    {
                        reader0.Close();
                    }
                    // BindAttribute runs only on the first request; the attributes it sets are
                    // kept in view state for later postbacks.
                    BindAttribute();
                }
            }
        }
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        /// <summary>
        /// The qp_crm_CaiGouJF row is inserted first; the JfJL update on the line runs afterwards
        /// as a separate ExeSql call.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //插入
            string sql = "insert into qp_crm_CaiGouJF (Username,Realname,NowTimes,CgId,"
                + "CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('"
                 + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString()
                 + "','" + List.GetFormatStr(CgId.Text)
                 + "','" + List.GetFormatStr(CpId.Text)
                 + "','" + List.GetFormatStr(ShijianJh.Text)
                 + "','" + List.GetFormatStr(Shuliang.Text)
                 + "','" + List.GetFormatStr(Jieshouren.Text)
                 + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql);
            //更新采购计划的交付记录状态
            string sql1 = "Update qp_crm_CaiGouMx   Set  JfJL='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            // JfJL is set to '2' on the line named in the query string; CaiGouMx_add stores JfJL
            // from its radio list when the line is created.
            List.ExeSql(sql1);
            List.InsertLog("新增交付记录[" + CpName.Text + "]", "交付记录");
            // Reloading window.opener refreshes the page that opened this window, so the new
            // record and status show there.
            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");
        }

    }
}
