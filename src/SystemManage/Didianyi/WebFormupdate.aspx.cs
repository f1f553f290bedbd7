/*
 * Edits the Names field of one qp_crm_Didianyi row, chosen by the integer id in the query string.
 * The first load fills TextBox1 from that row. Button1 writes the text back, alerts, and moves to
 * WebFile.aspx. Button2 returns to WebFile.aspx without saving.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ixvetro.Public;

namespace mivetia.SystemManage.Didianyi
{
    public class WebFormupdate : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected Button Button1;
        protected Button Button2;

        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // int.Parse throws if id is missing or not numeric, so the page fails before
                // querying. If several rows matched, the loop would leave the last row's Names in
                // the box.
                string sql = "SELECT [did] ,[Names] ,[daihao] ,[remark] FROM [qp_crm_Didianyi] where did=" + int.Parse(Request.QueryString["id"].ToString());
                SqlDataReader sdr = List.GetList(sql);
                while (sdr.Read())
                {
                    TextBox1.Text = sdr["Names"].ToString();

                }
                sdr.Close();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // On postback the id is parsed again from the query string, not kept in view state, so
            // the URL must still carry it.
            string sql = "Update qp_crm_Didianyi  Set Names='" + List.GetFormatStr(TextBox1.Text) + "' where did=" + int.Parse(Request.QueryString["id"].ToString());
            List.ExeSql(sql);
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='WebFile.aspx';</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Write("<script language=javascript>window.location.href='WebFile.aspx';</script>");
        }
    }
}
