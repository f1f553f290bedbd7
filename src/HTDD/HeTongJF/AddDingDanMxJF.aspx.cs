/*
 * Records a delivery against one order detail line. On the first request it shows the line's
 * contract, product, quantity and planned date from qp_crm_DingDanMx. On submit it writes a
 * qp_crm_HeTongJF row and marks the source line. The HtDd and CpId boxes carry the raw ids across
 * the postback, while HtDdName and CpName show names looked up through TypeCodecrm.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.HTDD.HeTongJF
{
    public partial class AddDingDanMxJF : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (this.Page.IsPostBack == false)
            {
                string sqlselect;
                // The id comes from the query string, and the same value is parsed again as an
                // integer on submit to mark the source line.
                sqlselect = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader sel = List.GetList(sqlselect);
                // If no row matches the id the form stays empty, and the reader is closed in
                // either case.
                if (sel != null)
                {
                    if (sel.Read())
                    {

                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", sel["HtDd"].ToString());
                        HtDd.Text = sel["HtDd"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", sel["CpId"].ToString());
                        CpId.Text = sel["CpId"].ToString();
                        Shuliang.Text = sel["Shuliang"].ToString();
                        // Only the date part of the planned time is shown, so the value written
                        // back on submit is that short date string.
                        ShijianJh.Text = DateTime.Parse(sel["ShijianJh"].ToString()).ToShortDateString();
                     
                    }
                    
                }
                if (sel != null)
                {
                    sel.Close();
                }
                // Attributes added to web controls are kept in view state, so setting them on the
                // first request carries them through later postbacks.
                BindAttribute();
            }
        }

        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            // Returning false from the client handler cancels the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sqladd;
            // Session user, real name and today's date are taken at submit time. The ids, planned
            // date and quantity come from the form as it was filled from the detail line.
            sqladd = "insert into qp_crm_HeTongJF (Username,Realname,NowTimes,HtDd,CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(ShijianJh.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Jieshouren.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sqladd);
            string sqlupdate;
            // JfJL 2 marks the detail line as delivered, and the order detail list only offers a
            // delivery link while JfJL is 1. int.Parse throws on a non-numeric id, and by then the
            // insert above has already run.
            sqlupdate = "Update qp_crm_DingDanMx   Set  JfJL='2' where id='" + int.Parse(Request.QueryString["id"]) +"'";
            List.ExeSql(sqlupdate);
            List.InsertLog("新增交付记录[" + CpName.Text + "]", "交付记录");
            // Reloads the opening window so its list shows the new state, then closes this popup.
            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");

        }
    }
}
