/*
 * Creates a to-do task record. On first load with a live session, it fills the type dropdown,
 * makes some fields read-only, and prefills the participant username and realname boxes with the
 * current user followed by a comma. It also prefills the time with the query-string day plus the
 * current hour and minute. On submit it inserts a row from the form and session values, optionally
 * queues an SMS for each participant, writes a log entry and returns to the task list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KHGZ.RenWu
{
    public partial class RenWu_add : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the dropdown binder and every query; `list` is rebuilt from it on each
        /// Page_Load, so BindDroList only works after that line runs.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            //验证用户是否登录
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response stops the page here, so no binding or click handler runs
                // once the session has expired.
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                BindDroList();
                BindAttribute();
                CyUser.Text =""+Session["username"] + ",";
                CyName.Text =""+Session["realname"] + ",";
                // Hour and minute are not zero-padded, so 9:05 becomes "9:5" after the day text.
                Shijian.Text =""+Request.QueryString["day"] + " "+System.DateTime.Now.Hour+":"+System.DateTime.Now.Minute+"";
            }
        }
        #region 绑定下拉列表
        public void BindDroList()
        {
            string sql_123 = "select * from qp_crm_DataFile where type=11 and ifdel=0";
            // Offers only rows of type 11 whose ifdel is 0, with id as the value and Name as the
            // visible text.
            list.Bind_DropDownList_kong(Leixing, sql_123, "id", "Name");
        }
        #endregion      
        #region 绑定属性
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            CyName.Attributes.Add("readonly", "readonly");
            // Postback happens only if the client-side chknull() returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        #endregion     

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Owner fields come from the session rather than the form, and SetTimes keeps only the
            // short date of the submit moment, not the time.
            string myStrSql = "insert into qp_crm_RenWu (Zhuti,KhId,Lxr,Shijian,Zhuangtai,Leixing,Miaoshu,CyUser,CyName,Username,Realname,SetTimes) values ('" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Lxr.Text) + "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Zhuangtai.SelectedValue) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Miaoshu.Text) + "','" + List.GetFormatStr(CyUser.Text) + "','" + List.GetFormatStr(CyName.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(myStrSql);
            if (CheckBox2.Checked == true)
            {
                string userSql = null;
                string users = null;
                users = "" + CyUser.Text + "";
                // Because the prefilled text ends with a comma, the split yields a trailing empty
                // item: "u1,u2," gives 'u1','u2','' and then '0', which closes the trailing comma
                // of the IN list.
                String[] strArray = users.Split(',');
                for (int i = 0; i < strArray.Length; i++)
                {
                    userSql = userSql + "'" + List.GetFormatStr(strArray[i]) + "',";
                }
                userSql = userSql + "'0'";
                string s_kk = "select ShouJi from qp_crm_Username where  username in (" + userSql + ") ";
                SqlDataReader reader_kk = List.GetList(s_kk);
                while (reader_kk.Read())
                {
                    // Sends one message per matching user row, passing the task time text as the
                    // third argument.
                    List.InsertSmsSj(reader_kk["ShouJi"].ToString(), "待办事宜：" + Zhuti.Text + "，事务时间：" + Shijian.Text, Shijian.Text);
              }
                reader_kk.Close();
            }
                // Logging and the success alert run whether or not SMS was requested.
                List.InsertLog("新增待办事宜[" + Zhuti.Text + "]", "销售平台");
                Response.Write("<script language=javascript>alert('提交成功！');window.location.href='RenWu.aspx'</script>");
           
        }
    }
}
