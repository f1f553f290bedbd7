/*
 * Edits an existing payment record. On first load it fills the method and category lists, then
 * reads the qp_crm_FuKuanJL row whose id is in the query string and loads every editable field,
 * including the purchase order it belongs to. On submit it overwrites those columns of the same
 * row, logs the change and closes the window. The query id therefore names the payment row both
 * when loading and when saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.CaiGou
{
    /// <summary>
    /// 这个类代码用来实现更新记录的功能
    /// </summary>
    public partial class FuKuanJL_update : System.Web.UI.Page
    {
        /// <summary>
        /// 页面所用到针对数据库相关操作的对象实例
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// 页面所用到针对网页界面下拉列表绑定操作的对象实例
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // With no login session the parent frame goes to /main_d.aspx and Response.End ends
            // the request.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            else
            {
                // Loading only on the first request keeps the user's edits, which return through
                // view state, for Button1_Click.
                if (!this.IsPostBack)
                {
                    BindAttribute();
                    //绑定付款方式下拉列表
                    string sql = "select * from qp_crm_DataFile where type=31 and ifdel=0";
                    // The lists are bound before the record is read because setting Fangshi and
                    // Fenlei's SelectedValue further down needs their items to exist already.
                    list.Bind_DropDownList_kong(Fangshi, sql, "id", "Name");
                    //绑定付款分类下拉列表
                    string sql1 = "select * from qp_crm_DataFile where type=18 and ifdel=0";
                    list.Bind_DropDownList_kong(Fenlei, sql1, "id", "Name");

                    // This shows the name looked up with the payment id as a qp_crm_CaiGou key;
                    // when the payment row is found, the name for the row's own CgId replaces it
                    // below.
                    this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", Request.QueryString["id"].ToString());

                    string sqlstr = "select * from qp_crm_FuKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sqlstr);
                    // If the reader is null or no row matches, the form keeps its defaults, and a
                    // later submit updates no row because the where clause matches nothing.
                    if (dr != null && dr.Read())
                    {
                        this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        this.CgId.Text = dr["CgId"].ToString();
                        // DateTime.Parse throws if HuikuanRq is empty or not a date.
                        this.HuikuanRq.Text = System.DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                        this.Qici.SelectedValue = dr["Qici"].ToString();
                        this.Jine.Text = dr["Jine"].ToString();
                        this.WbBeizhu.Text = dr["WbBeizhu"].ToString();
                        this.Fapiao.SelectedValue = dr["Fapiao"].ToString();
                        // Each SelectedValue assignment throws ArgumentOutOfRangeException if the
                        // stored value matches no item; for example, a Fangshi id whose
                        // qp_crm_DataFile row now has ifdel other than 0 is not in the list bound
                        // above.
                        this.Fangshi.SelectedValue = dr["Fangshi"].ToString();
                        this.Fenlei.SelectedValue = dr["Fenlei"].ToString();
                        this.Beizhu.Text = dr["Beizhu"].ToString();
                    }
                    if (dr != null)
                    {
                        // The reader is closed whether or not a row was read.
                        dr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 这个方法用来绑定页面中相关控件的只读属性和提交按钮的JS验证方法
        /// </summary>
        public void BindAttribute()
        {
            // readonly goes on as an HTML attribute, so the browser blocks typing but the value
            // still posts back for the update.
            this.CgName.Attributes.Add("readonly", "readonly");
            this.HuikuanRq.Attributes.Add("readonly", "readonly");
            this.Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Every editable column is overwritten, CgId included, while Username, Realname and
            // NowTimes keep their inserted values; int.Parse throws on a missing or non-numeric id
            // before ExeSql runs, so nothing is written then.
            string sqlstr = "Update qp_crm_FuKuanJL " +
                            "  Set CgId='" + List.GetFormatStr(this.CgId.Text) + "'" +
                            "      ,HuikuanRq='" + List.GetFormatStr(this.HuikuanRq.Text) + "'" +
                            "      ,Qici='" + List.GetFormatStr(this.Qici.SelectedValue) + "'" +
                            "      ,Jine='" + List.GetFormatStr(this.Jine.Text) + "'" +
                            "      ,WbBeizhu='" + List.GetFormatStr(this.WbBeizhu.Text) + "'" +
                            "      ,Fapiao='" + List.GetFormatStr(this.Fapiao.SelectedValue) + "'" +
                            "      ,Fangshi='" + List.GetFormatStr(this.Fangshi.SelectedValue) + "'" +
                            "      ,Fenlei='" + List.GetFormatStr(this.Fenlei.SelectedValue) + "'" +
                            "      ,Beizhu='" + List.GetFormatStr(this.Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sqlstr);
            // The log entry follows the update, so a failed ExeSql that throws leaves no log.
            List.InsertLog("修改付款记录", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");

        }
    }
}
