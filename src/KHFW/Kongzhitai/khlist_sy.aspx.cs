/*
 * Lets a logged-in user add a to-do record for the customer whose id arrives in the query string,
 * and optionally send SMS messages to the listed users. Page_Load checks the session first. On
 * first load only, it fills the type list, locks the read-only boxes, and pre-fills the current
 * user, customer name, id and time; these values post back and Button1_Click reads them.
 * Button1_Click inserts the qp_crm_RenWu row. If CheckBox2 is ticked, it looks up phone numbers
 * for the users in CyUser and calls InsertSmsSj for each. It then writes a log entry and reloads
 * the page for the same customer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.KHFW.Kongzhitai
{
    public partial class khlist_sy : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access helper used by every method here; it is also handed to the list binder
        /// created in Page_Load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Created at the top of Page_Load, so BindDroList can use it on first load.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user, the page writes a script that alerts and sends the parent
            // frame to the main page, then ends the response so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // Pre-fill only on the first request; on postback the controls keep the posted values,
            // so Button1_Click sees what the user edited.
            if (!this.Page.IsPostBack)
            {
                BindDroList();
                BindAttribute();
                // CyUser holds a comma-separated user list that Button1_Click splits on commas, so
                // the trailing comma leaves room for further names.
                CyUser.Text = "" + Session["username"] + ",";
                CyName.Text = "" + Session["realname"] + ",";
                // Request.QueryString["id"] has no null check, so a request without id throws here
                // before the form is shown.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                // Shijian is made read-only in BindAttribute, so the time posted back is normally
                // this load time.
                Shijian.Text = System.DateTime.Now.ToString();
            }
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDroList()
        {
            String SqlStr;
            // Fills Leixing from qp_crm_DataFile rows with type 11 that are not flagged deleted,
            // using id as value and Name as text.
            SqlStr = "select * from qp_crm_DataFile where type=11 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, SqlStr, "id", "Name");
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            // readonly only affects the browser; these values still post back and go into the
            // insert.
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            CyName.Attributes.Add("readonly", "readonly");
            // Returning the result of chknull() from onclick lets the browser cancel the submit
            // when it returns false.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Free-text fields go through GetFormatStr before being quoted, while list selections
            // are inserted as their selected values. SetTimes takes only the short date, while
            // Shijian keeps the full time text from the form.
            String SqlStr = "insert into qp_crm_RenWu (Zhuti,KhId,Lxr,Shijian,Zhuangtai,Leixing,Miaoshu,CyUser,CyName,Username,Realname,SetTimes) values " + "('" +
                                                  List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(KhId.Text) + "','" +
                                                  List.GetFormatStr(Lxr.Text) + "','" + List.GetFormatStr(Shijian.Text) + "'," +
                                              "'" + Zhuangtai.SelectedValue + "','" + Leixing.SelectedValue + "'," +
                                                  "'" + List.GetFormatStr(Miaoshu.Text) + "','" + List.GetFormatStr(CyUser.Text) + "'," +
                                                  "'" + List.GetFormatStr(CyName.Text) + "'," +
                                                  "'" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "'," +
                                                  "'" + System.DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(SqlStr);

            //短信通知相关的人
            if (CheckBox2.Checked == true)  //如果选择了短信通知
            {
                // strusername starts null; C# string concatenation treats null as empty, so the
                // first item needs no special case.
                string strusername = null;
                string strtel = null;
                strtel = "" + CyUser.Text + "";
                // Example: CyUser "u1,u2," splits into u1, u2 and an empty last item. The loop
                // builds 'u1','u2','', and the '0' added below ends the list without a dangling
                // comma, giving in ('u1','u2','','0').
                string[] arrtel = strtel.Split(',');
                for (int i = 0; i < arrtel.Length; i++)
                {
                    strusername += "'" + List.GetFormatStr(arrtel[i]) + "',";

                }
                strusername += "'0'";
                string strSql = "select ShouJi from qp_crm_Username where  username in (" + strusername + ") ";
                // Each matching user yields one row; InsertSmsSj is called once per phone number
                // with the subject and time in the message text and Shijian as its time argument.
                System.Data.SqlClient.SqlDataReader dr = List.GetList(strSql);
                while (dr.Read())
                {
                    List.InsertSmsSj(dr["ShouJi"].ToString(), "待办事宜：" + Zhuti.Text + "，事务时间：" + Shijian.Text + "", Shijian.Text);
                }
                dr.Close();
            }

            // Logged after the insert and any SMS calls, under the sales platform module name.
            List.InsertLog("新增待办事宜[" + Zhuti.Text + "]", "销售平台");
            // The success alert reloads this page for the same customer; the id is URL-encoded so
            // it stays a single query value.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='khlist_sy.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"].ToString()) + "'</script>");
        }
    }
}
