/*
 * Adds one customer contact record. On the first request, once the session holds a username, it
 * fills the category drop-down and sets client-side attributes. Button1 then posts the form, and
 * its field values are put into a single INSERT. The insert is logged, and a script alerts and
 * returns to CustomerLxr.aspx. Button2 only redirects there.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.Customer
{
    public partial class CustomerLxr_add : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the drop-down helper, the insert and the log call; list is built from it in
        /// Page_Load, so list stays null before then.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            //判断是否登陆
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the response right after the script, so nothing is bound or rendered for a
                // session without a username.
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Binding only on the first request keeps posted selections from being reset when
                // the page posts back.
                BindDroList();
                BindAttribute();
            }
        }

        #region 方法
        //绑定下拉列表
        public void BindDroList()
        {
            //客户类别
            string sqlcstlb = "select * from qp_crm_DataFile where type=9 and ifdel=0";
            // FenLei gets the qp_crm_DataFile rows with type 9 and ifdel 0, with id as value and
            // Name as text.
            list.Bind_DropDownList_kong(FenLei, sqlcstlb, "id", "Name");

        }
        //绑定控件属性
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            // Returning the function's result lets chknull() or showwait() stop the postback by
            // returning false.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        #endregion

        protected void Button1_Click(object sender, EventArgs e)
        {

            string sql;
            // Values follow the column list position by position. JiatingDH, msn and Chuanzhen get
            // empty strings, and SetTimes gets today's date in the server culture's short date
            // format.
            sql = "insert into qp_crm_CustomerLxr   (KhId,XingMing,XingBie,FenLei,Yewu,Chengwei,Leixing,Buwen,Zhiwu,Dianhu,Youjian,YidongDH,JiatingDH,qq,msn,Chuanzhen,YouBian,JiatingDz,Shengri,AiHao,ZhengJianLx,ZhengJianHm,Beizhu,Username,Realname,SetTimes) values ('" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(XingMing.Text) + "','" + List.GetFormatStr(XingBie.SelectedValue) + "','" + List.GetFormatStr(FenLei.SelectedValue) + "','" + List.GetFormatStr(Yewu.Text) + "','" + List.GetFormatStr(Chengwei.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Buwen.Text) + "','" + List.GetFormatStr(Zhiwu.Text) + "','" + List.GetFormatStr(Dianhu.Text) + "','" + List.GetFormatStr(Youjian.Text) + "','" + List.GetFormatStr(YidongDH.Text) + "','','" + List.GetFormatStr(qq.Text) + "','','','" + List.GetFormatStr(YouBian.Text) + "','" + List.GetFormatStr(JiatingDz.Text) + "','" + List.GetFormatStr(Shengri.Text) + "','" + List.GetFormatStr(AiHao.Text) + "','" + List.GetFormatStr(ZhengJianLx.Text) + "','" + List.GetFormatStr(ZhengJianHm.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "')";
            
            List.ExeSql(sql);
            //记录日志
            List.InsertLog("新增客户联系人[" + XingMing.Text + "]", "客户联系人");
            //返回页面
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='CustomerLxr.aspx'</script>");


        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("CustomerLxr.aspx");
        }
    }
}
