/*
 * Records an invoice against one payment record. On first load it reads the payment row named by
 * the query-string id and shows its purchase name, purchase id, date, period and amount. It also
 * makes two fields read-only and fills the invoice-type list. On submit it inserts an invoice row
 * built from the form and the session user, sets that payment row's Fapiao column to '2', and
 * writes a log entry. Both the first load and the postback read the query-string id, so the page
 * needs it on each request.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.CGGL.CaiGou
{
    public class AddFapiao : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label CgName;
        protected TextBox Neirong;
        protected DropDownList Leixing;
        protected TextBox Jine;
        protected TextBox Haoma;
        protected TextBox Riqi;
        protected DropDownList Qici;
        protected TextBox JingShouren;
        protected RadioButtonList Huikuan;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox CgId;

        /// <summary>
        /// List is the database helper for the whole page; list wraps it for drop-down binding and
        /// is rebuilt on every request in Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no session user, the page writes a login-timeout alert that sends the parent
            // window to the main page, and Response.End stops the request before any other step
            // runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                string sql = "select * from qp_crm_FuKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";                
                SqlDataReader dr = List.GetList(sql);
                // When no row matches, the fields stay blank, but the reader is still closed and
                // the lists are still bound below.
                if (dr != null && dr.Read() == true)
                {
                    CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                    CgId.Text = dr["CgId"].ToString();
                    // The stored date is parsed and shown without its time part, in the server
                    // culture's short date format.
                    Riqi.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                    Qici.SelectedValue = dr["Qici"].ToString();
                    Jine.Text = dr["Jine"].ToString();
                }
                if (dr != null)
                {
                    // The reader is closed on both paths, whether or not a row was found.
                    dr.Close();
                }
                BindAttribute();

                string sqll = "select * from qp_crm_DataFile where type=19 and ifdel=0";
                // The invoice-type list is filled from non-deleted data-file rows of type 19, with
                // id as the value and Name as the text.
                list.Bind_DropDownList_kong(Leixing, sqll, "id", "Name");                            
            }
        }
        public void BindAttribute()
        {

            CgName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            // The submit button returns the result of the client-side chknull check, so a false
            // result cancels the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Text values go through GetFormatStr before concatenation, while the Leixing and
            // Huikuan selected values go in as they are; NowTimes stores today's short date
            // string.
            string sql01 = "insert into qp_crm_Fapiao (Username,Realname,NowTimes,CgId,Neirong,Leixing,Jine,Haoma,Riqi,Qici,JingShouren,Huikuan,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(CgId.Text) + "','" + List.GetFormatStr(Neirong.Text) + "','" + Leixing.SelectedValue + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(Haoma.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(Qici.Text) + "','" + List.GetFormatStr(JingShouren.Text) + "','" + Huikuan.SelectedValue + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql01);
            // After the invoice insert, the payment row taken from the same query-string id,
            // parsed as an integer, gets Fapiao set to '2'.
            string sql02 = "Update qp_crm_FuKuanJL   Set  Fapiao='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql02);

            List.InsertLog("新增付款发票", "付款发票");
            // After the log entry, the page alerts success and closes its window.
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }

    }
}
