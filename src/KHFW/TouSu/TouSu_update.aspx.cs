/*
 * Edits one complaint row chosen by the query-string id and shows how long it took to close.
 * Page_Load checks the session. On first load only, it binds the category list and client
 * handlers, then reads the row, fills the form, and derives the end-time label and elapsed time
 * from JieshuSj and Shijian. Button1_Click rewrites every editable column and sets the end time
 * from Jieguo: for value 3 it keeps an existing end time or stamps the current one; otherwise it
 * clears it. Button1 returns to TouSu.aspx after saving, and Button2 returns there directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KHFW.TouSu
{
    public partial class TouSu_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Without a session user, the page redirects the parent frame to the main page and
            // ends the response.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                // Fenlei must be bound before the row is read, since its SelectedValue is set from
                // the row and must already be in the list.
                BindDroList();
                BindAttribute();
                // The read escapes the id with GetFormatStr, while the save parses it as an int.
                String SqlStr = "select * from qp_crm_TouSu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader myreader=List.GetList(SqlStr);
                // If no row matches, the form keeps only the bound list and attributes.
                if (myreader!=null&&myreader.Read())
                {
                    // KhName shows the customer name looked up from the stored KhId, while KhId
                    // keeps the raw id for saving.
                    KhName.Text = List.TypeCode("qp_crm_Customer",myreader["KhId"].ToString());
                    KhId.Text = myreader["KhId"].ToString();
                    Zhuti.Text = myreader["Zhuti"].ToString();
                    Jiedai.Text = myreader["Jiedai"].ToString();
                    // Fenlei, Chengdu and Jieguo are set without a FindByValue check, so a stored
                    // value missing from its list throws here.
                    Fenlei.SelectedValue = myreader["Fenlei"].ToString();
                    Miaoshu.Text = myreader["Miaoshu"].ToString();
                    Miaoshu.Text =myreader["Miaoshu"].ToString();
                    Toushuren.Text = myreader["Toushuren"].ToString();
                    Chengdu.SelectedValue = myreader["Chengdu"].ToString();
                    Guocheng.Text = myreader["Guocheng"].ToString();
                    Jieguo.SelectedValue = myreader["Jieguo"].ToString();
                    Fankui.Text = myreader["Fankui"].ToString();
                    Huifang.Text = myreader["Huifang"].ToString();
                    Beizhu.Text = myreader["Beizhu"].ToString();
                    Shijian.Text= myreader["Shijian"].ToString();
                    // The text "1900/1/1 0:00:00" counts as no end time and is shown as 未完成; the
                    // match is on the string form, so it depends on how the server renders dates.
                    JieshuSj.Text = myreader["JieshuSj"].ToString().Replace("1900/1/1 0:00:00","未完成");
                    if (myreader["JieshuSj"].ToString() != "1900/1/1 0:00:00")//如果解决时间不为空
                    {
                        // Elapsed time is end minus start. For example, an end 1.5 hours after
                        // Shijian gives TotalSeconds 5400, which ShowDateTime formats.
                        // DateTime.Parse throws if either value cannot be parsed.
                        TimeSpan ts = DateTime.Parse(myreader["JieshuSj"].ToString()) - DateTime.Parse(myreader["Shijian"].ToString());
                        Yongshi.Text =List.ShowDateTime(ts.TotalSeconds);//调用格式化函数
                    }
                    else
                    {
                        // Without an end time there is no duration to show.
                        Yongshi.Text = "未完成";
                    }
                }
                if (myreader != null)
                {
                    myreader.Close();
                }
            }
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDroList()
        {
            String SqlStr;
            SqlStr = "select * from qp_crm_DataFile where type=21 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, SqlStr, "id", "Name");
        }
        /// <summary>
        /// 绑定属性
        /// </summary>
        public void BindAttribute()
        {
            // KhName and Shijian are read-only in the browser but still post back and are written
            // by the update.
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            String SqlStr;
            // Both branches write the same columns and differ only in how JieshuSj is set.
            if (Jieguo.SelectedValue == "3")//直接解决
            {
                // In an UPDATE, Jieguo inside the CASE reads the row's value from before this
                // statement. For example, stored 2 with 3 selected stamps the current time, while
                // stored 3 with 3 selected keeps the first end time on later saves.
                SqlStr = "Update qp_crm_TouSu  " +
                                      " Set KhId='" + List.GetFormatStr(KhId.Text) + "'," +
                                      "Zhuti='" + List.GetFormatStr(Zhuti.Text) + "'," +
                                      "Jiedai='" + List.GetFormatStr(Jiedai.Text) + "'," +
                                      "Fenlei='" + Fenlei.SelectedValue + "'," +
                                     "Miaoshu='" +List.GetFormatStr(Miaoshu.Text ) + "'," +
                                     "Shijian='" + List.GetFormatStr(Shijian.Text ) + "'," +
                                     "Toushuren='" + List.GetFormatStr(Toushuren.Text ) + "'," +
                                     "Chengdu='" +Chengdu.SelectedValue  + "'," +
                                     "Guocheng='" + List.GetFormatStr(Guocheng.Text ) + "'," +
                                     "Jieguo='" +Jieguo.SelectedValue  + "'," +
                                     "JieshuSj=CASE WHEN Jieguo='3' THEN JieshuSj ELSE '" +DateTime.Now.ToString()  + "' END," +
                                     "Fankui='" +List.GetFormatStr(Fankui.Text ) + "'," +
                                     "Huifang='" +List.GetFormatStr(Huifang.Text ) + "'," +
                                     "Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' " +
                                     " where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(SqlStr);
            }
            else
            {
                // Any other result clears JieshuSj with an empty value. A complaint moved away
                // from 3 loses its end time, and a later switch back to 3 stamps a new one,
                // because the stored Jieguo is then not 3.
                SqlStr= "Update qp_crm_TouSu  " +
                                      " Set KhId='" + List.GetFormatStr(KhId.Text) + "'," +
                                      "Zhuti='" + List.GetFormatStr(Zhuti.Text) + "'," +
                                      "Jiedai='" + List.GetFormatStr(Jiedai.Text) + "'," +
                                      "Fenlei='" + Fenlei.SelectedValue + "'," +
                                       "Miaoshu='" + List.GetFormatStr(Miaoshu.Text) + "'," +
                                     "Shijian='" + List.GetFormatStr(Shijian.Text) + "'," +
                                     "Toushuren='" + List.GetFormatStr(Toushuren.Text) + "'," +
                                     "Chengdu='" + Chengdu.SelectedValue + "'," +
                                     "Guocheng='" + List.GetFormatStr(Guocheng.Text) + "'," +
                                     "Jieguo='" + Jieguo.SelectedValue + "'," +
                                     "JieshuSj='',"+
                                     "Fankui='" + List.GetFormatStr(Fankui.Text) + "'," +
                                     "Huifang='" + List.GetFormatStr(Huifang.Text) + "'," +
                                     "Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' " +
                                     " where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(SqlStr);
            }    
            // Logged after either update, with the subject in the message.
            List.InsertLog("修改投诉处理[" + Zhuti.Text + "]", "投诉处理");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='TouSu.aspx'</script>");

            
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without saving; showwait() runs first on the client.
            Response.Redirect("TouSu.aspx");
        }
    }
}
