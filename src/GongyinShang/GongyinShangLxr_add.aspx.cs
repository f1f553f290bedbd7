/*
 * Inserts one supplier contact from a form. On the first request Page_Load fills the category list
 * and attaches client-side checks. Button1_Click requires a numeric supplier id in the KhId box
 * and builds a parameter list from the form. It then runs one parameterized insert, logs it and
 * sends the browser to the contact list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.GongyinShang
{
    /// <summary>
    /// 新增供应商联系人（供应商在选择窗口中选取）
    /// </summary>
    public partial class GongyinShangLxr_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    list.Bind_DropDownList_kong(FenLei, "select * from qp_crm_DataFile where type=9 and ifdel=0", "id", "Name");
                    KhName.Attributes.Add("readonly", "readonly");
                    Button1.Attributes["onclick"] = "javascript:return chknull();";
                    Button2.Attributes["onclick"] = "javascript:return showwait();";
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            int khId, fenLei, leixing;
            // A missing or non-numeric KhId stops the click with an alert and inserts nothing.
            if (Session["username"] == null || !int.TryParse(KhId.Text, out khId))
            {
                Response.Write("<script language=javascript>alert('请选择供应商！');</script>");
                return;
            }
            // An unparsable selection leaves 0 in fenLei or leixing rather than throwing.
            int.TryParse(FenLei.SelectedValue, out fenLei);
            int.TryParse(Leixing.SelectedValue, out leixing);
            // Convert.ToString turns a missing realname into an empty string instead of throwing.
            List<object> parameters = new List<object> { "@KhId", khId, "@FenLei", fenLei, "@Leixing", leixing, "@XingBie", XingBie.SelectedValue,
                "@Username", Session["username"].ToString(), "@Realname", Convert.ToString(Session["realname"]) };
            // Each parameter is named "@" plus the control's ID, so every box ID must match a
            // placeholder in the insert; renaming a control breaks the statement.
            foreach (TextBox box in new TextBox[] { XingMing, Yewu, Chengwei, Buwen, Zhiwu, Dianhu, Youjian, YidongDH, JiatingDH, qq, msn, Chuanzhen, YouBian, JiatingDz, Shengri, AiHao, ZhengJianLx, ZhengJianHm, Beizhu })
                parameters.AddRange(new object[] { "@" + box.ID, box.Text });
            // SetTimes comes from the database clock through getdate(), not from the web server.
            List.ExeSql("insert into qp_crm_GongyinShangLxr (KhId,XingMing,XingBie,FenLei,Yewu,Chengwei,Leixing,Buwen,Zhiwu,Dianhu,Youjian,YidongDH,JiatingDH,qq,msn,Chuanzhen,YouBian,JiatingDz,Shengri,AiHao,ZhengJianLx,ZhengJianHm,Beizhu,Username,Realname,SetTimes)"
                    + " values (@KhId,@XingMing,@XingBie,@FenLei,@Yewu,@Chengwei,@Leixing,@Buwen,@Zhiwu,@Dianhu,@Youjian,@YidongDH,@JiatingDH,@qq,@msn,@Chuanzhen,@YouBian,@JiatingDz,@Shengri,@AiHao,@ZhengJianLx,@ZhengJianHm,@Beizhu,@Username,@Realname,getdate())", parameters.ToArray());
            // The log entry is written only after the insert call returns.
            List.InsertLog("新增供应商联系人[" + XingMing.Text + "]", "供应商联系人");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GongyinShangLxr.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShangLxr.aspx");
        }
    }
}
