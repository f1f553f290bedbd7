/*
 * Adds one qp_crm_KaiPiao row. After the session check, the first request sets the client-side
 * hooks and fills Leixing. Button1_Click then converts the form text with ToInt, ToDecimal and
 * ToDate, inserts the row together with the session user and the current day, writes a log entry
 * and goes back to KaiPiao.aspx.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.KaiPiao
{
    /// <summary>
    /// 新增开票记录（开票记录列表的“新增”，合同从合同窗口中选择）。
    /// </summary>
    public partial class KaiPiao_add : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the request, so Button1_Click never reads a null session
                // value.
                Response.End();
            }
            else
            {
                // Leixing is filled only on the first request; on a postback its items and
                // selection come back from the posted page.
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    //发票类型
                    list.Bind_DropDownList_kong(Leixing, "select * from qp_crm_DataFile where type=19 and ifdel=0", "id", "Name");
                }
            }
        }

        /// <summary>
        /// The readonly attribute blocks typing, but the HTML attribute still posts the value back,
        /// whereas the TextBox ReadOnly property would drop it. When chknull returns false, Button1
        /// does not post back.
        /// </summary>
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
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
        /// Returns object so the result can go into the parameter list unchanged. An empty or
        /// unparsable Riqi is stored as the constant date below instead of null.
        /// </summary>
        private static object ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date : new DateTime(1900, 1, 1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Leixing and Huikuan go through ToInt, so an empty selection is stored as 0. Qici is
            // passed as its raw string. NowTimes is DateTime.Today, which is midnight.
            List.ExeSql("insert into qp_crm_KaiPiao (Username,Realname,NowTimes,HtDd,Neirong,Leixing,Jine,Haoma,Riqi,Qici,JingShouren,Huikuan,Beizhu) values (@Username,@Realname,@NowTimes,@HtDd,@Neirong,@Leixing,@Jine,@Haoma,@Riqi,@Qici,@JingShouren,@Huikuan,@Beizhu)",
                "@Username", Session["username"].ToString(),
                "@Realname", Session["realname"].ToString(),
                "@NowTimes", DateTime.Today,
                "@HtDd", ToInt(HtDd.Text),
                "@Neirong", Neirong.Text,
                "@Leixing", ToInt(Leixing.SelectedValue),
                "@Jine", ToDecimal(Jine.Text),
                "@Haoma", Haoma.Text,
                "@Riqi", ToDate(Riqi.Text),
                "@Qici", Qici.SelectedValue,
                "@JingShouren", JingShouren.Text,
                "@Huikuan", ToInt(Huikuan.SelectedValue),
                "@Beizhu", Beizhu.Text);
            List.InsertLog("新增开票记录", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='KaiPiao.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // The showwait hook set in BindAttribute runs on the client before this redirect.
            Response.Redirect("KaiPiao.aspx");
        }
    }
}
