/*
 * Creates a qp_crm_FeiYong record. First load fills Leibie from qp_crm_DataFile type 16, makes
 * KhName and Shijian read-only and defaults Shijian to today. Button1_Click validates the amount
 * and inserts the row with Zhuangtai 1, the session's username and realname, and the database
 * time. It then logs the insert and returns to FeiYong.aspx.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KHGZ.FeiYong
{
    /// <summary>
    /// 新增销售费用：新记录为“等待审批”（Zhuangtai 1），由财务的报销审批通过或拒绝
    /// </summary>
    public partial class FeiYong_add : System.Web.UI.Page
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
                return;
            }
            if (!Page.IsPostBack)
            {
                list.Bind_DropDownList_kong(Leibie, "select * from qp_crm_DataFile where type=16 and ifdel=0", "id", "Name");
                BindAttribute();
                // Shijian is read-only, so this default stays unless client script changes it.
                Shijian.Text = DateTime.Now.ToShortDateString();
            }
        }
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            decimal jineValue;
            // The amount is checked before anything is written; "12.5" passes, while "" or "abc"
            // stops with an alert.
            if (!decimal.TryParse(jine.Text, out jineValue))
            {
                Response.Write("<script language=javascript>alert('金额必须是数字！');</script>");
                return;
            }
            int khId, leibie;
            // Customer or category text that does not parse is stored as 0.
            int.TryParse(KhId.Text, out khId);
            int.TryParse(Leibie.SelectedValue, out leibie);
            DateTime shijian;
            // Zhuangtai is fixed at 1, and NowTimes comes from the database's getdate(), not the
            // web server clock.
            List.ExeSql("insert into qp_crm_FeiYong (KhId,Shijian,jine,Piaoshu,Leibie,Yongtu,Beizhu,Zhuangtai,Username,Realname,NowTimes) values (@khid,@shijian,@jine,@piaoshu,@leibie,@yongtu,@beizhu,1,@username,@realname,getdate())",
                "@khid", khId,
                "@shijian", DateTime.TryParse(Shijian.Text, out shijian) ? (object)shijian : DBNull.Value,
                "@jine", jineValue,
                "@piaoshu", Piaoshu.Text,
                "@leibie", leibie,
                "@yongtu", Yongtu.Text,
                "@beizhu", Beizhu.Text,
                "@username", Convert.ToString(Session["username"]),
                "@realname", Convert.ToString(Session["realname"]));
            List.InsertLog("新增销售费用[" + KhName.Text + "]", "销售费用");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='FeiYong.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("FeiYong.aspx");
        }
    }
}
