/*
 * Adds a to-do item for one customer. On first load it takes the customer id from the query string
 * and shows the customer's name. It fills the type list, makes fields read-only, and seeds the
 * participant boxes with the current user. It also writes the output of renXinxi for that id
 * straight into the response. On submit it inserts the item from the form and the session user.
 * When the SMS box is checked, it looks up the mobile number of each listed participant username
 * and queues a message for each number before logging.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.PublicPage
{
    public class RenWu_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox Zhuti;
        protected TextBox Lxr;
        protected DropDownList Leixing;
        protected TextBox Shijian;
        protected TextBox CyName;
        protected RadioButtonList Zhuangtai;
        protected TextBox Miaoshu;
        protected HtmlImage IMG1;
        protected CheckBox CheckBox2;
        protected Button Button1;
        protected TextBox KhId;
        protected TextBox CyUser;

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
            else if (!this.IsPostBack)
            {
                // KhName shows the TypeCode lookup of the customer id, and KhId keeps the raw id
                // for the later insert.
                KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                KhId.Text = Request.QueryString["id"].ToString();
                BindDroList();
                BindAttribute();
                // Each participant list ends with a comma, so a single user named u1 gives "u1,".
                CyUser.Text = "" + Session["username"] + ",";
                CyName.Text = "" + Session["realname"] + ",";
                // The renXinxi result is written to the response ahead of the page's own markup.
                Response.Write(List.renXinxi(Request.QueryString["id"].ToString()));
            }
        }
        public void BindDroList()
        {
            // The type list uses non-deleted data-file rows of type 11.
            string sql = "select * from qp_crm_DataFile where type=11 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, sql, "id", "Name");
        }
        public void BindAttribute()
        {

            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            CyName.Attributes.Add("readonly", "readonly");
            // The submit button posts back only when the client-side chknull check returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Free-text values pass through GetFormatStr; the Zhuangtai and Leixing selections are
            // inserted as they are, and SetTimes gets today's short date.
            string sql01 = "insert into qp_crm_RenWu (Zhuti,KhId,Lxr,Shijian,Zhuangtai,Leixing,Miaoshu,CyUser,CyName,Username,Realname,SetTimes) values ('" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Lxr.Text) + "','" + List.GetFormatStr(Shijian.Text) + "','" + Zhuangtai.SelectedValue + "','" + Leixing.SelectedValue + "','" + List.GetFormatStr(Miaoshu.Text) + "','" + List.GetFormatStr(CyUser.Text) + "','" + List.GetFormatStr(CyName.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "')";
            List.ExeSql(sql01);
            // Text messages are queued only when CheckBox2 is ticked, after the insert has already
            // run.
            if (CheckBox2.Checked == true)
            {                
                //发送短信
                string a = null;
                string Accto = null;
                // Accto starts as null, and C# string concatenation treats null as empty, so it
                // ends up equal to the CyUser text.
                Accto += "" + CyUser.Text + "";
                // Because the list ends with a comma, splitting "u1,u2," gives u1, u2 and an empty
                // last element.
                string[] patArray = Accto.Split(',');
                ArrayList Accounts = new ArrayList();
                for (int i = 0; i < patArray.Length; i++)
                {
                    // Each element is formatted, quoted and followed by a comma, building
                    // 'u1','u2','', from the example; a also starts as null and concatenates as
                    // empty.
                    a += "'" + List.GetFormatStr(patArray[i]) + "',";
                }
                // Appending '0' closes the list without a trailing comma, giving 'u1','u2','','0'
                // for the IN clause.
                a += "'0'";
                string sql11 = "select ShouJi from qp_crm_Username where  username in (" + a + ") ";
                SqlDataReader dr = List.GetList(sql11);
                while (dr.Read())
                {
                    // Each mobile number returned gets one message containing the subject and the
                    // event time, and Shijian.Text is also passed as the third argument.
                    List.InsertSmsSj(dr["ShouJi"].ToString(), "待办事宜：" + Zhuti.Text + "，事务时间：" + Shijian.Text + "", Shijian.Text);
                }
                dr.Close();
                //发送短信
            }
            // The log entry includes the item's subject in brackets.
            List.InsertLog("新增待办事宜[" + Zhuti.Text + "]", "销售平台");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }

    }
}
