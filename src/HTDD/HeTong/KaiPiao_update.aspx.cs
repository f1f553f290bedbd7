/*
 * Edits one invoice record, picked by the query-string id, in a popup. The first request fills the
 * invoice-type list and then reads the row into the controls, so the type list is already
 * populated when its stored value is selected. Button1_Click writes all ten fields back in one
 * parameterized update through the To* converters, logs it and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    /// <summary>
    /// 修改开票记录（合同页中查看开票记录的“修改”，弹出窗口）。
    /// </summary>
    public partial class KaiPiao_update : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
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
                    BindAttribute();
                    //发票类型
                    list.Bind_DropDownList_kong(Leixing, "select * from qp_crm_DataFile where type=19 and ifdel=0", "id", "Name");
                    // A non-numeric id becomes 0 through ToInt; if no row matches, the controls
                    // keep their defaults.
                    using (SqlDataReader dr = List.GetList("select * from qp_crm_KaiPiao where id=@id", "@id", ToInt(Request.QueryString["id"])))
                    {
                        if (dr.Read())
                        {
                            HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                            // HtDd sits in a TextBox so its value posts back for the update, while
                            // HtDdName is a label and does not.
                            HtDd.Text = dr["HtDd"].ToString();
                            Neirong.Text = dr["Neirong"].ToString();
                            // FindByValue skips a stored type that is absent from the list, such
                            // as one whose ifdel flag is set, because setting SelectedValue to a
                            // missing value throws.
                            if (Leixing.Items.FindByValue(dr["Leixing"].ToString()) != null) Leixing.SelectedValue = dr["Leixing"].ToString();
                            Jine.Text = dr["Jine"].ToString();
                            Haoma.Text = dr["Haoma"].ToString();
                            // The date is shown in the server culture's short format, which ToDate
                            // parses back in the same culture on submit.
                            Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                            if (Qici.Items.FindByValue(dr["Qici"].ToString()) != null) Qici.SelectedValue = dr["Qici"].ToString();
                            JingShouren.Text = dr["JingShouren"].ToString();
                            if (Huikuan.Items.FindByValue(dr["Huikuan"].ToString()) != null) Huikuan.SelectedValue = dr["Huikuan"].ToString();
                            Beizhu.Text = dr["Beizhu"].ToString();
                        }
                    }
                }
            }
        }

        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        private static int ToInt(string value)
        {
            int number;
            // Unparsable or null input gives 0, since TryParse leaves the out value at its
            // default.
            int.TryParse(value, out number);
            return number;
        }

        private static decimal ToDecimal(string value)
        {
            decimal number;
            // NumberStyles.Number with invariant culture turns "1,234.50" into 1234.50, while text
            // such as "abc" gives 0.
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            return number;
        }

        /// <summary>
        /// Returns object so the value drops straight into the parameter list; an unparsable string
        /// falls back to the fixed default built here.
        /// </summary>
        private static object ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date : new DateTime(1900, 1, 1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Every value passes through a converter, so bad input is stored as 0 or the default
            // date rather than throwing; Qici is stored as the selected string.
            List.ExeSql("update qp_crm_KaiPiao set HtDd=@HtDd,Neirong=@Neirong,Leixing=@Leixing,Jine=@Jine,Haoma=@Haoma,Riqi=@Riqi,Qici=@Qici,JingShouren=@JingShouren,Huikuan=@Huikuan,Beizhu=@Beizhu where id=@id",
                "@HtDd", ToInt(HtDd.Text),
                "@Neirong", Neirong.Text,
                "@Leixing", ToInt(Leixing.SelectedValue),
                "@Jine", ToDecimal(Jine.Text),
                "@Haoma", Haoma.Text,
                "@Riqi", ToDate(Riqi.Text),
                "@Qici", Qici.SelectedValue,
                "@JingShouren", JingShouren.Text,
                "@Huikuan", ToInt(Huikuan.SelectedValue),
                "@Beizhu", Beizhu.Text,
                "@id", ToInt(Request.QueryString["id"]));
            List.InsertLog("修改开票记录", "合同/订单");
            // The window closes after the alert, so the page that opened the popup has to refresh
            // itself to show the change.
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
