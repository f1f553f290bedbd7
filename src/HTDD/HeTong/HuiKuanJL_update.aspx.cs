/*
 * Edits one qp_crm_HuiKuanJL row, chosen by the id in the query string. On the first GET,
 * Page_Load checks the session, marks fields read-only and fills the Fangshi and Fenlei lists from
 * qp_crm_DataFile. Only after that binding does it read the row into the controls and set their
 * SelectedValue. Button1_Click writes the editable controls back to the same row in one UPDATE,
 * then logs the change and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    /// <summary>
    /// 修改回款记录
    /// </summary>
    public partial class HuiKuanJL_update : System.Web.UI.Page
    {
        /// <summary>
        /// One instance per page object, and so per request; every query, write and log call on
        /// this page goes through it.
        /// </summary>
        private Db List = new Db();
        /// <summary>
        /// Stays null until Page_Load builds it from List, so it cannot be used in any earlier
        /// event.
        /// </summary>
        private BindDrowDownList list = null;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new BindDrowDownList(List);
            // A missing username is treated as an expired login. The script sends the parent frame
            // to the main page, and Response.End stops the request so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // On postback the controls keep the user's edits through view state; reloading the
                // row here would overwrite them before Button1_Click reads them.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    //回款方式
                    string sql31 = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    list.Bind_DropDownList_kong(Fangshi, sql31, "id", "Name");
                    //费用类型
                    string sql18 = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, sql18, "id", "Name");
                    //回款记录明细信息
                    string str = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    // The null checks on dr below cover the case where GetList hands back no
                    // reader.
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(str);
                    // Only the first row is read. If the id matches nothing, every control keeps
                    // its default.
                    if (dr != null && dr.Read())
                    {
                        // The label shows the Zhuti value looked up from qp_crm_HeTong, while HtDd
                        // keeps the stored key itself.
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();
                        // The time part is dropped by reducing the value to the server culture's
                        // short date. An empty value makes DateTime.Parse throw.
                        HuikuanRq.Text = System.DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.SelectedValue = dr["Qici"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        WbBeizhu.Text = dr["WbBeizhu"].ToString();
                        Fapiao.SelectedValue = dr["Fapiao"].ToString();
                        Fangshi.SelectedValue = dr["Fangshi"].ToString();
                        Fenlei.SelectedValue = dr["Fenlei"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();

                    }
                    if (dr != null)
                    {
                        // Closed outside the Read branch, so the reader is also released when no
                        // row was found.
                        dr.Close();
                    }

                }
            }
        }
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            // The postback happens only when chknull returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, System.EventArgs e)//修改按钮
        {
            //修改回款记录
            string strAdd = "Update qp_crm_HuiKuanJL   Set HuikuanRq='" + List.GetFormatStr(HuikuanRq.Text) + "',Qici='" + List.GetFormatStr(Qici.SelectedValue) + "',Jine='" + List.GetFormatStr(Jine.Text) + "',WbBeizhu='" + List.GetFormatStr(WbBeizhu.Text) + "',Fapiao='" + List.GetFormatStr(Fapiao.SelectedValue) + "',Fangshi='" + List.GetFormatStr(Fangshi.SelectedValue) + "',Fenlei='" + List.GetFormatStr(Fenlei.SelectedValue) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
           
           // The UPDATE above parses the query id with int.Parse, so a missing or non-numeric id
           // throws before anything is written. HtDd is not in the SET list, so the record stays
           // tied to its contract.
           List.ExeSql(strAdd);

            // Runs only after ExeSql has returned.
            List.InsertLog("修改回款记录", "合同/订单");

            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
