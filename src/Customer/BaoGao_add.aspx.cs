/*
 * Code-behind for a Web Forms page that adds a work report. Page_Load turns away requests that
 * have no session user. On first load it fills in today's date and attaches client-side scripts to
 * both buttons. Button1_Click checks the title, inserts a row into qp_crm_BaoGao stamped with the
 * session user, writes a log entry and sends the browser to BaoGao.aspx. Button2_Click only
 * redirects there.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.Customer
{
    /// <summary>
    /// 新增客户报告（日报、周报、月报）。BaoGao_add.aspx.cs 里是报告列表 BaoGao（其页面为 BaoGao.aspx），
    /// 列表的“新增”转到本页 BaoGao_add.aspx，提交或返回后回到列表。
    /// </summary>
    public class BaoGao_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Titles;
        protected DropDownList LeiBie;
        protected TextBox NowTimes;
        protected TextBox Content;
        protected Button Button1;
        protected Button Button2;

        /// <summary>
        /// One Db instance serves the permission call, the insert and the log entry.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here keeps the code below from reading a missing session
                // user.
                Response.End();
            }
            else if (!IsPostBack)
            {
                NowTimes.Text = DateTime.Now.ToString("yyyy-MM-dd");
                NowTimes.Attributes.Add("readonly", "readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
                // Session["perstr"] must be set, because ToString on a null value throws.
                List.QuanXianVis(Button1, "aaaa6b", Session["perstr"].ToString());
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DateTime riqi;
            if (Titles.Text.Trim() == "")
            {
                Response.Write("<script language=javascript>alert('报告标题不能为空！');</script>");
                return;
            }
            // Text such as "abc" falls back to the current date and time, while a date-only string
            // is stored as midnight of that day.
            if (!DateTime.TryParse(NowTimes.Text, out riqi))
            {
                riqi = DateTime.Now;
            }
            // int.Parse throws if the selected LeiBie value is not an integer.
            List.ExeSql("insert into qp_crm_BaoGao (Titles,LeiBie,Content,Username,Realname,NowTimes) values (@titles,@leibie,@content,@username,@realname,@nowtimes)",
                "@titles", Titles.Text.Trim(),
                "@leibie", int.Parse(LeiBie.SelectedValue),
                "@content", Content.Text,
                "@username", Session["username"].ToString(),
                "@realname", Convert.ToString(Session["realname"]),
                "@nowtimes", riqi);
            List.InsertLog("新增工作报告[" + Titles.Text.Trim() + "]", "工作报告");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoGao.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoGao.aspx");
        }
    }
}
