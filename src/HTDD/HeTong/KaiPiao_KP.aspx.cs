/*
 * Records a payment against a qp_crm_KaiPiao row chosen by the id query value. The first load
 * shows that row's HtDd with its qp_crm_HeTong Zhuti, prefills Jine and binds two dropdowns.
 * Button1 inserts a qp_crm_HuiKuanJL row from the form and session, sets the invoice's Huikuan to
 * '2', logs, and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace mivetia.HTDD.HeTong
{
    public partial class KaiPiao_KP : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // A missing session user gets an alert, the parent window moves to /main_d.aspx, and
            // Response.End ends the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    string Sql = "select * from qp_crm_KaiPiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Sql);
                    if (dr != null && dr.Read())
                    {
                        // The HtDdName label shows the looked-up Zhuti. The HtDd box keeps the raw
                        // value, which Button1 saves.
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();
                        // Jine starts at the invoice amount but stays editable, and the posted
                        // value is what gets saved.
                        Jine.Text = dr["Jine"].ToString();
                    }
                    if (dr != null) { dr.Close(); }
                    // Attributes and dropdowns are set even when no invoice row was found.
                    BindAttribute();

                    string fangshi = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    list.Bind_DropDownList_kong(Fangshi, fangshi, "id", "Name");
                    // Fenlei here reads type 18, while Fangshi reads type 31 as on the contract
                    // page.
                    string fenlei = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, fenlei, "id", "Name");
                }
            }
        }
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");            
            HuikuanRq.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Username and Realname come from the session. NowTimes is today's date as a short
            // date string in the server culture.
            string sql = "insert into qp_crm_HuiKuanJL (Username,Realname,NowTimes,HtDd,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(HuikuanRq.Text) + "','" + Qici.SelectedValue + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(WbBeizhu.Text) + "','" + Fapiao.SelectedValue + "','" + Fangshi.SelectedValue + "','" + Fenlei.SelectedValue + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(sql);
            // This second ExeSql runs only after the insert above. A missing or non-numeric id
            // makes int.Parse throw here, after the payment row is already written.
            string hk = "Update qp_crm_KaiPiao   Set  Huikuan='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(hk);
            List.InsertLog("新增回款记录", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
