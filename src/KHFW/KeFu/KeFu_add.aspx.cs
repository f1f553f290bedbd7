/*
 * Form for adding one qp_crm_KeFu record. The first load fills the staff, category and method
 * dropdowns, sets client-side attributes, and defaults the start time and executor to the current
 * moment and the session user's real name. Submit inserts the form values together with the
 * session user and name, logs the action and opens KeFu.aspx. Back opens KeFu.aspx without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;
namespace mivetia.KHFW.KeFu
{
    public partial class KeFu_add : System.Web.UI.Page
    {
        private Db List = new Db();
        BindDrowDownList list=null;
        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // Defaults are set only on the first load, so a postback keeps whatever the user
            // changed.
            if (!(Page.IsPostBack))
            {

                //下拉列表绑定
                BindDroList();
                //添加属性
                BindAttribute();
                KaishiSj.Text = DateTime.Now.ToString();
                Zhixingren.Text = Session["realname"].ToString();
            }
        }
        #endregion
        #region 绑定下拉菜单
        public void BindDroList()
        {

            string strDro = "select realname from qp_crm_Username where  1=1";
            // Each list is bound with a value column and a text column. Categories come from
            // DataFile type 23 and methods from type 24, in both cases only rows with ifdel=0.
            list.Bind_DropDownList_kong(normalcontent, strDro, "realname", "realname");
            string strDro2 = "select * from qp_crm_DataFile where type=23 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, strDro2, "id", "Name");
            string strDro3 = "select * from qp_crm_DataFile where type=24 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, strDro3, "id", "Name");
        }
        #endregion
        #region 验证
        public void BindAttribute()
        {
            // The readonly attribute only stops typing in the browser. The server still reads the
            // posted text as it arrives.
            KhName.Attributes.Add("readonly", "readonly");
            KaishiSj.Attributes.Add("readonly", "readonly");
            KaishiSj.Attributes.Add("readonly", "readonly");
            JieshuSj.Attributes.Add("readonly", "readonly");
            // chknull must return true in the browser for Submit to post back. showwait gates the
            // Back button the same way.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        #endregion
        #region 点击提交
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Dropdown and radio values are inserted as selected, while text boxes and session
            // values go through GetFormatStr. KhId, not KhName, is stored as the customer. Session
            // keys are case-insensitive in ASP.NET, so Session["Username"] reads the same entry
            // the login check tests.
            string str = "insert into qp_crm_KeFu (KhId,Zhuti,Fenlei,Fangshi,KaishiSj,JieshuSj,LianXiRen,Zhuangtai,Zhixingren,Fuwu,Fankui,Beizhu,Username,Realname) values ('" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Zhuti.Text) + "','" + Fenlei.SelectedValue + "','" + Fangshi.SelectedValue + "','" + List.GetFormatStr(KaishiSj.Text) + "','" + List.GetFormatStr(JieshuSj.Text) + "','" + List.GetFormatStr(LianXiRen.Text) + "','" + Zhuangtai.SelectedValue + "','" + List.GetFormatStr(Zhixingren.Text) + "','" + List.GetFormatStr(Fuwu.Text) + "','" + List.GetFormatStr(Fankui.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "')";
            List.ExeSql(str);
            //保存操作数据
            List.InsertLog("新增客服记录[" + Zhuti.Text + "]", "客服记录");
            // The alert shows first, then the script navigates to the list page.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='KeFu.aspx'</script>");
        }
        #endregion
        #region 点击返回
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("KeFu.aspx");
        }
        #endregion
    }
}
