/*
 * Loads one qp_crm_ChuKuZhiJieMx row, chosen by the id query value, into editable text boxes on
 * first load. On submit it writes the edited values back to the same row. Page_Load fills the form
 * and Button1_Click reads the same query id, so the query string must still be present on the
 * postback. Every request first needs a username in session; without one it ends with an alert
 * script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using ixvetro.Public;
 
namespace mivetia.KCGL.ChuKuZhiJie
{
    public class ChuKuZhiJieMx_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CpName;
        protected TextBox ShuLiang;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                BindAttribute();
                string curSql;
                curSql = "select * from qp_crm_ChuKuZhiJieMx  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                SqlDataReader reader = List.GetList(curSql);
                if (reader != null)
                {
                    if (reader.Read())
                    {
                        CpId.Text = reader["CpId"].ToString();
                        // CpName shows what List.TypeCodecrm returns for the stored product id,
                        // while CpId keeps the raw id that the update writes back.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader["CpId"].ToString());
                        ShuLiang.Text = reader["ShuLiang"].ToString();
                        Beizhu.Text = reader["Beizhu"].ToString(); 
                    }
                }
                // The reader is closed in its own check, so it is released whether or not a row
                // was read.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        public void BindAttribute()
        {
            // CpName is read-only in the browser, and Button1 first runs the page's chknull
            // script; a false return from it cancels the postback.
            CpName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string curSql;
            // int.Parse throws on a missing or non-numeric id before any SQL runs; the text fields
            // pass through List.GetFormatStr before they are concatenated.
            curSql = "Update qp_crm_ChuKuZhiJieMx  Set  CpId='" + List.GetFormatStr(CpId.Text) + "',ShuLiang='" + List.GetFormatStr(ShuLiang.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(curSql);
            // The log entry names the record by CpName's displayed text, not by the id.
            List.InsertLog("修改直接出库明细["+CpName.Text+"]","直接出库");
            // After the alert the window closes itself, so no redirect follows.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
