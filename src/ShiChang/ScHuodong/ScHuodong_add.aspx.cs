/*
 * Shows a form for adding a market activity and saves it as one row of qp_crm_ScHuodong. On the
 * first request of a logged-in user, Page_Load fills the LeiXing list from qp_crm_DataFile and the
 * normalcontent list with real names of the users listed in qp_crm_SaleUser. Button1_Click builds
 * an INSERT from the form fields, the session user and the current time, writes a log entry, then
 * alerts and sends the browser to ScHuodong.aspx. Button2_Click returns to that list page without
 * saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.ShiChang.ScHuodong
{
    public class ScHuodong_add : System.Web.UI.Page
    {
        /// <summary>
        /// One Db instance serves every query on the page; the binding helper is created around
        /// this same instance in Page_Load.
        /// </summary>
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Zhuti;
        protected DropDownList LeiXing;
        protected TextBox Fuzeren;
        protected DropDownList normalcontent;
        protected TextBox Feiyong;
        protected TextBox Didian;
        protected TextBox Shijian;
        protected TextBox Jihua;
        protected TextBox QingKuan;
        protected TextBox Zongjie;
        protected TextBox PingGu;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // Without a session user the page writes an alert script that sends the outer window
            // to the main page, and Response.End stops all further processing.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // Binding runs only on the first request, so a postback does not rebind the lists
                // and overwrite the user's selections.
                if (!this.Page.IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                    string strssel = "select contentuser from qp_crm_SaleUser";
                    SqlDataReader dr = List.GetList(strssel);

                    if (dr != null)
                    {
                        // Only the first row of qp_crm_SaleUser is read; its contentuser column is
                        // treated as a comma-separated list of user names.
                        if (dr.Read())
                        {
                            string strinsel = null;
                            string strals = "" + dr["contentuser"].ToString() + "";
                            ArrayList strs = new System.Collections.ArrayList();
                            string[] astr;
                            astr = strals.Split(',');
                            // Each name is quoted and followed by a comma, and a closing '0' ends
                            // the list after the last comma, e.g. "a,b" becomes 'a','b','0'.
                            for (int a = 0; a < astr.Length; a++)
                            {
                                strinsel = strinsel + "'" + astr[a] + "',";
                            }
                            strinsel = strinsel + "'0'";

                            string strsal = "select realname from qp_crm_Username where  username in (" + strinsel + ")";

                            list.Bind_DropDownList_kong(normalcontent, strsal, "realname", "realname");
                        }
                    }
                    // dr may be null when GetList returns nothing, so the close sits in a try that
                    // ignores the resulting exception.
                    try
                    {
                        dr.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }
        public void BindDroList()
        {
            string strs = "select * from qp_crm_DataFile where type=27 and ifdel=0";
            list.Bind_DropDownList_kong(LeiXing, strs, "id", "Name");
        }

        public void BindAttribute()
        {
            // Shijian is rendered read-only, so the user cannot type into it.
            Shijian.Attributes.Add("readonly", "readonly");
            // If the client functions return false, the onclick cancels the postback, so
            // Button1_Click runs only when chknull allows it.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // Each user-entered value goes through GetFormatStr before being quoted; Nowtimes is
            // DateTime.Now.ToString(), so its text follows the server's current culture.
            string strss = "insert into qp_crm_ScHuodong  (Zhuti,LeiXing,Fuzeren,Feiyong,Didian,Shijian,Jihua," +
                "QingKuan,Zongjie,PingGu,Beizhu,Username,Realname,Nowtimes)" +
            " values ('" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(LeiXing.SelectedValue) + "','" + List.GetFormatStr(Fuzeren.Text) +
            "','" + List.GetFormatStr(Feiyong.Text) + "','" + List.GetFormatStr(Didian.Text) +
            "','" + List.GetFormatStr(Shijian.Text) + "','" + List.GetFormatStr(Jihua.Text) +
            "','" + List.GetFormatStr(QingKuan.Text) + "','" + List.GetFormatStr(Zongjie.Text) +
            "','" + List.GetFormatStr(PingGu.Text) + "','" + List.GetFormatStr(Beizhu.Text) +
            "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "','" + DateTime.Now.ToString() + "')";
            List.ExeSql(strss);
            List.InsertLog("新增市场活动[" + Zhuti.Text + "]", "市场活动");
            // The success alert and the navigation to ScHuodong.aspx happen in the browser after
            // the response arrives.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ScHuodong.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ScHuodong.aspx");
        }
    }
}
