/*
 * Creates a payment record from an invoice notice. The first GET prefills contract, amount and
 * period from the qp_crm_KaiPiao row named by the query id, then binds the Fangshi and Fenlei
 * lists. Saving inserts into qp_crm_HuiKuanJL with the same columns as HuiKuanJL_add. It then sets
 * Huikuan to '2' on that invoice, logs the action, reloads the opener and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HuiKuanJL
{
    /// <summary>
    /// 开票通知新增回款记录
    /// </summary>
    public partial class AddHuiKuanJLKP : System.Web.UI.Page
    {
        private Db List = new Db();
        private BindDrowDownList list = null;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    //开票信息
                    string str = "select * from qp_crm_KaiPiao where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(str);
                    // With no matching invoice the form opens blank, but saving still runs both
                    // statements.
                    if (dr != null && dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        // Qici is not bound in this code, so the stored period has to match one of
                        // the items the page declares.
                        Qici.SelectedValue = dr["Qici"].ToString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    
                    // Only attributes are set here. Fangshi and Fenlei are bound afterwards with
                    // nothing preselected, so the order changes nothing.
                    BindAttribute();
                    //回款方式
                    string sql31 = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    list.Bind_DropDownList_kong(Fangshi, sql31, "id", "Name");
                    //费用类型
                    string sql18 = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, sql18, "id", "Name");
                }
            }
        }
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, System.EventArgs e)//新增按钮
        {
            //新增回款记录
            string strAdd = "insert into qp_crm_HuiKuanJL (Username,Realname,NowTimes,HtDd,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(HuikuanRq.Text) + "','" + List.GetFormatStr(Qici.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(WbBeizhu.Text) + "','" + List.GetFormatStr(Fapiao.SelectedValue) + "','" + List.GetFormatStr(Fangshi.SelectedValue) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            // NowTimes is the server's current date. HuikuanRq gets no default on this page, so
            // its value is whatever the browser posts.
            List.ExeSql(strAdd);

            // The id goes through int.Parse after the insert has already run. A non-numeric id
            // leaves the new payment saved while the invoice is still unmarked.
            string strUpKP = "Update qp_crm_KaiPiao   Set  Huikuan='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strUpKP);
          

            List.InsertLog("新增回款记录", "合同/订单");

            // The opener is reloaded before closing so the page that launched this form shows the
            // invoice's new Huikuan state.
            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");
        }

    }
}
