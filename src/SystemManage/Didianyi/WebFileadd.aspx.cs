/*
 * Inserts the name typed into TextBox1 as one row of qp_crm_Didianyi, then alerts and moves to
 * WebFile.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.SystemManage.Didianyi
{
    public partial class WebFileadd : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// 页面LOAD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// button事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty input is skipped without any message.
                if (TextBox1.Text != null && !"".Equals(TextBox1.Text))
                {
                    // Single quotes are doubled so the text stays inside the SQL string literal,
                    // e.g. O'Neil becomes O''Neil.
                    String sql1 = "INSERT INTO qp_crm_Didianyi ([Names])  VALUES ('" + TextBox1.Text.Replace("'", "''") +"')";
                    int ifo = List.ExeSql(sql1);
                    // The alert and redirect happen only when ExeSql reports at least one affected
                    // row; otherwise the page simply reloads.
                    if (ifo > 0)
                    {
                        Response.Write("<script language=javascript>alert('提交成功！');window.location = 'WebFile.aspx';</script>");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the console only; the user sees no message.
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
