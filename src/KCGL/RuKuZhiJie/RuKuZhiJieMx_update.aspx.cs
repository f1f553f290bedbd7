/*
 * Edits one qp_crm_RuKuZhiJieMx row identified by query string id. The first load fills CpId, the
 * product name, ShuLiang and Beizhu from that row. Button1_Click writes CpId, ShuLiang and Beizhu
 * back, logs the change and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KCGL.RuKuZhiJie
{
    public partial class RuKuZhiJieMx_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    BindAttribute();
                    String SQL = "select * from qp_crm_RuKuZhiJieMx  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader read = List.GetList(SQL);
                    // When no row matches, the fields stay empty.
                    if (read != null && read.Read())
                    {
                        CpId.Text = read["CpId"].ToString();
                        // The product name is read from qp_crm_ChangPin's Mingcheng through
                        // TypeCodecrm, and BindAttribute makes the box readonly.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", read["CpId"].ToString());
                        ShuLiang.Text = read["ShuLiang"].ToString();
                        Beizhu.Text = read["Beizhu"].ToString();
                    }
                    if (read != null)
                    {
                        read.Close();
                    }
                }
            }
        }
        /// <summary>
        /// 设置页面属性
        /// </summary>

        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // int.Parse throws on a missing or non-numeric id, so in that case no update runs.
            string ConSql = "Update qp_crm_RuKuZhiJieMx  "+"Set  CpId='" + List.GetFormatStr(CpId.Text.ToString()) + "',ShuLiang='" + List.GetFormatStr(ShuLiang.Text.ToString()) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text.ToString()) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(ConSql);
            // The log text includes CpName.Text exactly as posted with the form.
            List.InsertLog("修改直接入库明细" + "[" + CpName.Text + "]" , "直接入库");
            // The alert is shown and then the popup window closes itself, instead of redirecting.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
    }
}
