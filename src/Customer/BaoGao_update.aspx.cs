/*
 * Edits one of the session user's reports. The first GET loads Titles, LeiBie, Content and
 * NowTimes for the id in the query string, and the submit button writes them back. Both the load
 * and the update match on id and Username, so only the user's own row is read or changed.
 */
using System;
using System.Data.SqlClient;

namespace mivetia.Customer
{
    /// <summary>
    /// 修改客户报告：只能修改自己的报告（列表 BaoGao 只列出自己的），提交或返回后回到列表 BaoGao.aspx。
    /// </summary>
    public partial class BaoGao_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        private int ReportId()
        {
            // A missing or non-numeric id, including a list such as "7,9", leaves id at 0, while
            // "12" gives 12. The id is read again on postback, so the URL decides which row is
            // updated.
            int id;
            int.TryParse(Request.QueryString["id"], out id);
            return id;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!IsPostBack)
            {
                NowTimes.Attributes.Add("readonly", "readonly");
                Button1.Attributes["onclick"] = "javascript:return chknull();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
                using (SqlDataReader dr = List.GetList("select Titles,LeiBie,Content,NowTimes from qp_crm_BaoGao where id=@id and Username=@username", "@id", ReportId(), "@username", Session["username"].ToString()))
                {
                    // When no row matches, the alert sends the browser to the list and Button1 is
                    // hidden; return leaves the using block, which disposes the reader.
                    if (!dr.Read())
                    {
                        Response.Write("<script language=javascript>alert('未找到相关数据！');window.location.href='BaoGao.aspx'</script>");
                        Button1.Visible = false;
                        return;
                    }
                    Titles.Text = dr["Titles"].ToString();
                    LeiBie.SelectedValue = dr["LeiBie"].ToString();
                    Content.Text = dr["Content"].ToString();
                    // The date is shown as yyyy-MM-dd, so any time part is lost once the form is
                    // saved.
                    NowTimes.Text = Convert.ToDateTime(dr["NowTimes"]).ToString("yyyy-MM-dd");
                }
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
            // An empty or unparsable date falls back to the current time.
            if (!DateTime.TryParse(NowTimes.Text, out riqi))
            {
                riqi = DateTime.Now;
            }
            // int.Parse throws if LeiBie has no numeric selection. The WHERE repeats id and
            // Username, so a row with another Username is left unchanged.
            List.ExeSql("update qp_crm_BaoGao set Titles=@titles,LeiBie=@leibie,Content=@content,NowTimes=@nowtimes where id=@id and Username=@username",
                "@titles", Titles.Text.Trim(),
                "@leibie", int.Parse(LeiBie.SelectedValue),
                "@content", Content.Text,
                "@nowtimes", riqi,
                "@id", ReportId(),
                "@username", Session["username"].ToString());
            List.InsertLog("修改工作报告[" + Titles.Text.Trim() + "]", "工作报告");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoGao.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoGao.aspx");
        }
    }
}
