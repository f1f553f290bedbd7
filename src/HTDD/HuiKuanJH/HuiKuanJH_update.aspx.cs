/*
 * Shows one qp_crm_HuiKuanJH row, picked by the query string id, in the form on the first request
 * and writes the edited fields back to that row when Button1 posts back. Page_Load checks the
 * session and then fills the controls. Button1_Click turns the text into typed values with ToInt,
 * ToDecimal and ToDate, passes the update, writes a log entry and sends the browser back to
 * HuiKuanJH.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HuiKuanJH
{
    /// <summary>
    /// 修改回款计划（回款计划列表的“修改”）。
    /// </summary>
    public partial class HuiKuanJH_update : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Response.End stops the request here, so when the session has expired neither the
            // form fill nor Button1_Click runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The form is filled only on the first request, so the stored values do not
                // overwrite what the user typed when Button1 posts back.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    using (SqlDataReader dr = List.GetList("select * from qp_crm_HuiKuanJH where id=@id", "@id", ToInt(Request.QueryString["id"])))
                    {
                        if (dr.Read())
                        {
                            // HtDdName shows the text TypeCodecrm returns for the stored HtDd. The
                            // HtDd box keeps the raw value, which Button1_Click reads back with
                            // ToInt.
                            HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                            HtDd.Text = dr["HtDd"].ToString();
                            HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                            // Setting SelectedValue to a value that is not in the list throws an
                            // exception. The check leaves the default item selected when the
                            // stored Qici has no matching item.
                            if (Qici.Items.FindByValue(dr["Qici"].ToString()) != null) Qici.SelectedValue = dr["Qici"].ToString();
                            Jine.Text = dr["Jine"].ToString();
                            WbBeizhu.Text = dr["WbBeizhu"].ToString();
                            if (Huikuan.Items.FindByValue(dr["Huikuan"].ToString()) != null) Huikuan.SelectedValue = dr["Huikuan"].ToString();
                            Beizhu.Text = dr["Beizhu"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The HTML readonly attribute stops typing, but unlike the TextBox ReadOnly property it
        /// still lets the value post back for the update. When chknull returns false on the client,
        /// the click does not post back.
        /// </summary>
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        private static decimal ToDecimal(string value)
        {
            decimal number;
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            return number;
        }

        /// <summary>
        /// Returns object so the result can go straight into the parameter list. Text that does not
        /// parse is stored as the constant date below instead of null.
        /// </summary>
        private static object ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date : new DateTime(1900, 1, 1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Qici is passed as its raw selected string; the other list values go through ToInt.
            // If the query string id is missing or not a number it becomes 0, and the where clause
            // then matches id 0.
            List.ExeSql("update qp_crm_HuiKuanJH set HtDd=@HtDd,HuikuanRq=@HuikuanRq,Qici=@Qici,Jine=@Jine,WbBeizhu=@WbBeizhu,Huikuan=@Huikuan,Beizhu=@Beizhu where id=@id",
                "@HtDd", ToInt(HtDd.Text),
                "@HuikuanRq", ToDate(HuikuanRq.Text),
                "@Qici", Qici.SelectedValue,
                "@Jine", ToDecimal(Jine.Text),
                "@WbBeizhu", WbBeizhu.Text,
                "@Huikuan", ToInt(Huikuan.SelectedValue),
                "@Beizhu", Beizhu.Text,
                "@id", ToInt(Request.QueryString["id"]));
            List.InsertLog("修改回款计划", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HuiKuanJH.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("HuiKuanJH.aspx");
        }
    }
}
