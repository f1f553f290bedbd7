/*
 * Loads one qp_crm_KeFu record, chosen by the id in the query string, into an edit form, and
 * writes the edited values back to that row when Button1 is clicked. Page_Load turns away requests
 * that have no username in session. On the first request it fills the drop-down lists, marks the
 * date and name fields read-only, then copies the row's columns into the controls. The click
 * handler builds an UPDATE from the same controls, runs it through the Db helper, logs the change
 * and tells the browser to close the window.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;

using System.Data.SqlClient;  //这个是用来连接MSSQL的DB要用到的命名空间

namespace mivetia.PublicPage
{
    public partial class KeFu_update : System.Web.UI.Page
    {
        /// <summary>
        /// The Db helper is used by every method here; list is built from it in Page_Load, so it
        /// stays null until Page_Load has run, and BindDroList depends on that order.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // This check runs on postbacks too, and Response.End stops the request, so
            // Button1_Click never runs without a session.
            if (Session["username"] == null)//验证是否登陆
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.IsPostBack)
            {
                // The lists are filled before the row is read because setting SelectedValue on
                // Fenlei and Fangshi needs the matching items to exist already.
                BindDroList();
                BindAttribute();
                string Sql = "select * from qp_crm_KeFu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(Sql);
                // With no matching row, the controls keep their empty defaults and only the reader
                // is closed.
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString(); 
                    Zhuti.Text = dr["Zhuti"].ToString();
                    // Fenlei and Fangshi are bound with id as their value field, so these stored
                    // columns must hold a DataFile id for the selection to match.
                    Fenlei.SelectedValue = dr["Fenlei"].ToString();
                    Fangshi.SelectedValue = dr["Fangshi"].ToString();
                    KaishiSj.Text = dr["KaishiSj"].ToString();
                    JieshuSj.Text = dr["JieshuSj"].ToString();
                    LianXiRen.Text = dr["LianXiRen"].ToString();
                    Zhuangtai.SelectedValue = dr["Zhuangtai"].ToString();
                    Zhixingren.Text = dr["Zhixingren"].ToString();
                    Fuwu.Text = dr["Fuwu"].ToString();
                    Fankui.Text = dr["Fankui"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();

                    
     
                }
                if (dr != null)
                {
                    dr.Close();
                }

            }
        }
        public void BindDroList()//绑定下拉列表
        {
            string Sql1 = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, Sql1, "realname", "realname");


            string Sql2 = "select * from qp_crm_DataFile where type=23 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, Sql2, "id", "Name");

            string Sql3 = "select * from qp_crm_DataFile where type=24 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, Sql3, "id", "Name");

        }
        public void BindAttribute()//给表单属性赋值
        {
            KhName.Attributes.Add("readonly", "readonly");
            KaishiSj.Attributes.Add("readonly", "readonly");
            KaishiSj.Attributes.Add("readonly", "readonly");
            JieshuSj.Attributes.Add("readonly", "readonly");

            // The result of the client-side chknull decides whether the form posts back; a false
            // return cancels the submit.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The id is parsed with int.Parse, so a missing or non-numeric id throws before ExeSql
            // is called, and nothing is updated or logged.
            string Sql = "Update qp_crm_KeFu   Set "
                       +"KhId='" +List.GetFormatStr(KhId.Text)+ "',"
                       +"Zhuti='" +List.GetFormatStr(Zhuti.Text)+ "',"
                       +"Fenlei='" +List.GetFormatStr(Fenlei.SelectedValue)+ "',"
                       +"Fangshi='" +List.GetFormatStr(Fangshi.SelectedValue)+ "',"
                       +"KaishiSj='" +List.GetFormatStr(KaishiSj.Text)+ "',"
                       +"JieshuSj='" +List.GetFormatStr(JieshuSj.Text)+ "',"
                       +"LianXiRen='" +List.GetFormatStr(LianXiRen.Text)+ "',"
                       +"Zhuangtai='" +List.GetFormatStr(Zhuangtai.SelectedValue)+ "',"
                       +"Zhixingren='" +List.GetFormatStr(Zhixingren.Text)+ "',"
                       +"Fuwu='" +List.GetFormatStr(Fuwu.Text)+ "',"
                       +"Fankui='" +List.GetFormatStr(Fankui.Text)+ "',"
                       +"Beizhu='" +List.GetFormatStr(Beizhu.Text)+ "'"
                      + "  where id='" + int.Parse(Request.QueryString["id"])+ "'";
            List.ExeSql(Sql);
            // The log entry is written only after ExeSql returns and uses the subject text as
            // posted.
            List.InsertLog("修改客服记录[" + Zhuti.Text + "]", "客服记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");

        }
    }
}
