/*
 * Adds a row to qp_crm_ChuKu from the form, with Zhuangtai fixed at 1 and the session's username
 * and realname as owner. Page_Load checks the session first. On the first load it sets up the
 * buttons and read-only boxes, fills CkId from qp_crm_KuFang and puts today's date in Riqi.
 * Button1 inserts the row, finds its id again and opens ChuKuMx.aspx for it. Button3 inserts and
 * returns to ChuKu.aspx, and Button2 leaves without saving.
 */
using System;
using System.Web; 
using System.Web.Security; 
using System.Web.UI; 
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using FredCK.FCKeditorV2;
namespace mivetia.HTDD.Chuku
{
    public partial class Chuku_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            #region 登陆超时
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            #endregion

            #region 页面初始绑定
            if (!Page.IsPostBack)
            {
                BindAttribute();

                string sqlstrt;


                sqlstrt = "select * from qp_crm_KuFang"; 
                list.Bind_DropDownList_kong(CkId, sqlstrt, "id", "Name");

          


                // ToShortDateString follows the server's current culture, so the Riqi text that
                // gets stored uses that format.
                Riqi.Text = DateTime.Now.ToShortDateString().ToString();
            }
            #endregion
        }
        #region  编辑页面属性
        public void BindAttribute()
        {
            // The HTML attribute only blocks typing in the browser. Unlike TextBox.ReadOnly, it
            // still lets values set by client script come back in Text on postback.
            HtDdName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");


            // Both save buttons run chknull() first, and a false return cancels the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button3.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        #endregion



        protected void Button1_Click(object sender, EventArgs e)
        {
            string sqlstrt;
            // Zhuangtai is written as the literal 1, and the id lookup below filters on that same
            // value.
            sqlstrt = "insert into qp_crm_ChuKu (Biaoti,HtDd,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(Biaoti.Text) + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(sqlstrt);

            //获取编号

             string sqlstrt2;
            // No id comes back from the insert. The new row is taken as the largest id that
            // matches the inserted CkId, the Zhuangtai of 1 and the current username.
            sqlstrt2 = "select top 1 id  from qp_crm_ChuKu where CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and Zhuangtai=1 and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' order by id desc";
            SqlDataReader read = List.GetList(sqlstrt2);
            if (read.Read())
            {

                // The log entry is written only when the new row was found.
                List.InsertLog("新增销售出库：" + Biaoti.Text + "", "销售出库");//事件日志
                string newId = read["id"].ToString();
                // The reader is closed before Response.Redirect because the redirect ends the
                // request, so the Close after the if block would not run.
                read.Close();
                Response.Redirect("ChuKuMx.aspx?id=" + newId + "");


            }
            // This point is reached only when no row matched. The page then re-renders with no
            // navigation and no log entry.
            read.Close();
        }
        
        
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChuKu.aspx");
       
        }
       

       

        
        protected void Button3_Click(object sender, EventArgs e)
        {
            string sqlstrt;
            sqlstrt = "insert into qp_crm_ChuKu (Biaoti,HtDd,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(Biaoti.Text) + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";

            List.ExeSql(sqlstrt);

            List.InsertLog("新增销售出库：" + Biaoti.Text + "", "销售出库");//事件日志
            // Navigation happens in the browser once the alert is dismissed, so the rest of the
            // page still renders on the server first.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChuKu.aspx'</script>");

       
        }

       
       



      
    }
}
