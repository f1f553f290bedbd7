/*
 * Adds a contact row for the record whose id arrives in the query string, from a form. Page_Load
 * first checks that a session exists. On the first request only, it fills the header label from
 * TypeCodecrm and loads the FenLei choices. Button1_Click then builds an insert statement into
 * qp_crm_GongyinShangLxr from the form fields, the session user names and today's date. It hands
 * that statement to ExeSql, records a log entry and sends script that alerts and closes the
 * window. Both handlers share one Db instance held in List.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.PublicPage
{
    public class GysLxr_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox XingMing;
        protected DropDownList XingBie;
        protected DropDownList FenLei;
        protected TextBox Yewu;
        protected TextBox Chengwei;
        protected RadioButtonList Leixing;
        protected TextBox Buwen;
        protected TextBox Zhiwu;
        protected TextBox Dianhu;
        protected TextBox Youjian;
        protected TextBox YidongDH;
        protected TextBox JiatingDH;
        protected TextBox qq;
        protected TextBox msn;
        protected TextBox Chuanzhen;
        protected TextBox YouBian;
        protected TextBox JiatingDz;
        protected TextBox Shengri;
        protected TextBox AiHao;
        protected TextBox ZhengJianLx;
        protected TextBox ZhengJianHm;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox KhId;

        /// <summary>
        /// One Db per page instance; Page_Load wraps it in the list binder, so dropdown binding and
        /// the submit handler both go through this same object.
        /// </summary>
        Db List = new Db();
        private BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            //判断是否登录SESSION失效
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                // The script sends the parent window to the entry page; return keeps the binding
                // below from running if the request carries on past Response.End.
                return;
            }

            // Label text, dropdown items and added attributes survive postbacks in view state, so
            // they are set once; on submit FenLei still has its items and SelectedValue gives the
            // user's choice.
            if (!this.IsPostBack)
            {
                // The id query value must be present: calling ToString on a missing value throws
                // NullReferenceException, here and again in Button1_Click.
                KhName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", Request.QueryString["id"].ToString());
                BindDroList();
                BindAttribute();
            }
        }
        public void BindDroList() //绑定下拉菜单
        {
            string Sql1 = "select * from qp_crm_DataFile where type=9 and ifdel=0";
            // Rows of qp_crm_DataFile with type 9 and ifdel 0 fill FenLei, with id as each item's
            // value and Name as its text.
            list.Bind_DropDownList_kong(FenLei, Sql1, "id", "Name");
        }
        public void BindAttribute()//添加控件属性
        {
            KhName.Attributes.Add("readonly", "readonly");
            // If the client function chknull returns false, the browser cancels the click and
            // Button1_Click never runs.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // There are 26 columns and 26 values in matching order: 23 form and query values, 2
            // session values and the date, each quoted. A new field must go into both lists at the
            // same position. Convert.ToString turns a missing session entry into an empty string,
            // and the date format follows the server's current culture.
            string sql = "insert into qp_crm_GongyinShangLxr  (KhId,XingMing,XingBie,FenLei,Yewu,Chengwei,Leixing,Buwen,Zhiwu,Dianhu,Youjian,YidongDH,JiatingDH,qq,msn,Chuanzhen,YouBian,JiatingDz,Shengri,AiHao,ZhengJianLx,ZhengJianHm,Beizhu,Username,Realname,SetTimes) values ('" + List.GetFormatStr(Request.QueryString["id"].ToString()) + "','" + List.GetFormatStr(XingMing.Text) + "','" + List.GetFormatStr(XingBie.SelectedValue) + "','" + List.GetFormatStr(FenLei.SelectedValue) + "','" + List.GetFormatStr(Yewu.Text) + "','" + List.GetFormatStr(Chengwei.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Buwen.Text) + "','" + List.GetFormatStr(Zhiwu.Text) + "','" + List.GetFormatStr(Dianhu.Text) + "','" + List.GetFormatStr(Youjian.Text) + "','" + List.GetFormatStr(YidongDH.Text) + "','" + List.GetFormatStr(JiatingDH.Text) + "','" + List.GetFormatStr(qq.Text) + "','" + List.GetFormatStr(msn.Text) + "','" + List.GetFormatStr(Chuanzhen.Text) + "','" + List.GetFormatStr(YouBian.Text) + "','" + List.GetFormatStr(JiatingDz.Text) + "','" + List.GetFormatStr(Shengri.Text) + "','" + List.GetFormatStr(AiHao.Text) + "','" + List.GetFormatStr(ZhengJianLx.Text) + "','" + List.GetFormatStr(ZhengJianHm.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(sql);
            // The log text uses the raw XingMing.Text rather than the GetFormatStr result.
            List.InsertLog("新增联系人[" + XingMing.Text+ "]", "供应商联系人");

            // Nothing ends the response here, so the page renders again after this script.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
