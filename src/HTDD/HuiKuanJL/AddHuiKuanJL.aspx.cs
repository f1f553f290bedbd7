/*
 * Reads one qp_crm_HuiKuanJH row, picked by the query string id, and shows its HtDd, date, Qici,
 * amount and note in the form. The Fangshi and Fenlei lists are filled from qp_crm_DataFile. On
 * Button1 the page inserts a qp_crm_HuiKuanJL row built from the form and the session user, sets
 * Huikuan to 2 on the source plan row, writes a log entry, reloads the opener window and closes
 * itself.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HuiKuanJL
{
    /// <summary>
    /// 按回款计划回款（回款计划列表、合同页的“回款”）：新增回款记录，并把该回款计划记为已回款。
    /// </summary>
    public partial class AddHuiKuanJL : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Response.End ends the request here, so Button1_Click never reads a null
            // Session["username"] or Session["realname"].
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // A missing or non-numeric id becomes 0 through ToInt. If no row matches, the
                    // form stays empty and the lists are still bound.
                    using (SqlDataReader dr = List.GetList("select * from qp_crm_HuiKuanJH where id=@id", "@id", ToInt(Request.QueryString["id"])))
                    {
                        if (dr.Read())
                        {
                            HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                            HtDd.Text = dr["HtDd"].ToString();
                            // Reformatting to the short date drops the time part. TryParse in
                            // ToDate reads the date back using the same current culture.
                            HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                            // SelectedValue throws an exception for a value that is not in the
                            // list, so the current selection stays when the stored Qici has no
                            // match.
                            if (Qici.Items.FindByValue(dr["Qici"].ToString()) != null)
                                Qici.SelectedValue = dr["Qici"].ToString();
                            Jine.Text = dr["Jine"].ToString();
                            WbBeizhu.Text = dr["WbBeizhu"].ToString();
                        }
                    }
                    //付款方式
                    list.Bind_DropDownList_kong(Fangshi, "select * from qp_crm_DataFile where type=31 and ifdel=0", "id", "Name");
                    //付款分类
                    list.Bind_DropDownList_kong(Fenlei, "select * from qp_crm_DataFile where type=18 and ifdel=0", "id", "Name");
                    // BindAttribute runs only on the first request, after the controls are filled.
                    BindAttribute();
                }
            }
        }

        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        /// <summary>
        /// Gives 0 for null, empty or non-integer text; for example "7x" gives 0.
        /// </summary>
        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        /// <summary>
        /// Uses the invariant culture, so "1,234.50" gives 1234.50 whatever culture the server
        /// uses. Text that does not parse gives 0.
        /// </summary>
        private static decimal ToDecimal(string value)
        {
            decimal number;
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            return number;
        }

        private static object ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date : new DateTime(1900, 1, 1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // NowTimes is DateTime.Today, which is midnight of the current day and not the exact
            // time. Qici is passed as a string while Fapiao, Fangshi and Fenlei go through ToInt.
            List.ExeSql("insert into qp_crm_HuiKuanJL (Username,Realname,NowTimes,HtDd,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu)"
                    + " values (@Username,@Realname,@NowTimes,@HtDd,@HuikuanRq,@Qici,@Jine,@WbBeizhu,@Fapiao,@Fangshi,@Fenlei,@Beizhu)",
                "@Username", Session["username"].ToString(),
                "@Realname", Session["realname"].ToString(),
                "@NowTimes", DateTime.Today,
                "@HtDd", ToInt(HtDd.Text),
                "@HuikuanRq", ToDate(HuikuanRq.Text),
                "@Qici", Qici.SelectedValue,
                "@Jine", ToDecimal(Jine.Text),
                "@WbBeizhu", WbBeizhu.Text,
                "@Fapiao", ToInt(Fapiao.SelectedValue),
                "@Fangshi", ToInt(Fangshi.SelectedValue),
                "@Fenlei", ToInt(Fenlei.SelectedValue),
                "@Beizhu", Beizhu.Text);
            // This runs after the insert, as a separate statement, and uses the same query string
            // id that loaded the form.
            List.ExeSql("update qp_crm_HuiKuanJH set Huikuan=2 where id=@id", "@id", ToInt(Request.QueryString["id"]));
            List.InsertLog("新增回款记录", "合同/订单");
            // The opener is reloaded only when one exists; the window closes either way.
            Response.Write("<script language=javascript>alert('提交成功！');if (window.opener) window.opener.location.reload();window.close();</script>");
        }
    }
}
