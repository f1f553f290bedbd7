/*
 * Shows one qp_crm_KeFu row, chosen by the id query-string value, as labels. Everything happens in
 * Page_Load on the first request after the session check. The code columns for customer, category
 * and method go through List.TypeCode, the long text columns through List.TbToLb, and the status
 * digit is replaced by a word.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;

using ixvetro.Public;

namespace mivetia.PublicPage
{
    public partial class KeFu_show1 : System.Web.UI.Page
    {
        Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sql = "select * from qp_crm_KeFu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(sql);
                    // If no row matches, every label keeps its markup value.
                    if (dr != null && dr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        Zhuti.Text = dr["Zhuti"].ToString();
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                        Fangshi.Text = List.TypeCode("qp_crm_DataFile", dr["Fangshi"].ToString());
                        // The start and end times are shown exactly as stored, without date
                        // formatting.
                        KaishiSj.Text = dr["KaishiSj"].ToString();
                        JieshuSj.Text = dr["JieshuSj"].ToString();
                        LianXiRen.Text = dr["LianXiRen"].ToString();
                        // The Replace calls work on the whole string in order. For example, "3"
                        // becomes "处理中". The inserted words hold no digits, so a later Replace
                        // never rewrites an earlier result.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "无需处理").Replace("2", "未处理").Replace("3", "处理中").Replace("4", "处理完成");
                        Zhixingren.Text = dr["Zhixingren"].ToString();
                        Fuwu.Text = List.TbToLb(dr["Fuwu"].ToString());
                        Fankui.Text = List.TbToLb(dr["Fankui"].ToString());
                        Beizhu.Text = List.TbToLb(dr["Beizhu"].ToString());
                    }
                    // The reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
    }
}
