/*
 * Lets a logged-in user edit one row of qp_crm_CaiGouJF, picked by the id in the query string. On
 * first load, Page_Load reads that row and fills the form. CgName and CpName get display names
 * looked up through TypeCodecrm, and the CgId and CpId boxes keep the raw keys. BindAttribute then
 * locks some fields. Button1_Click writes every field back to the same id and logs the change, so
 * the saved keys come from the id boxes, not the readonly name boxes.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace mivetia.CGGL.CaiGou
{
public class CaiGouJF_update : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected Label CgName;
    protected TextBox CpName;
    protected TextBox ShijianJh;
    protected TextBox Shuliang;
    protected TextBox Jieshouren;
    protected TextBox Beizhu;
    protected Button Button1;
    protected TextBox CgId;
    protected TextBox CpId;

    /// <summary>
    /// List runs every query and log write on this page, and list is built from it on each request
    /// before the session check.
    /// </summary>
    ixvetro.Public.Db List = new ixvetro.Public.Db();
	ixvetro.Public.BindDrowDownList list=null;
    protected void Page_Load(object sender, EventArgs e)
    {
        list = new ixvetro.Public.BindDrowDownList(List);
        // Without a username the script is sent and the response ends, so no form is filled for an
        // expired session.
        if (Session["username"] == null)
        {
            Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
            Response.End();
        }
        else
        {
            if (!this.IsPostBack)
            {
                //根据传过来的Id得到记录
                string sqlStr = "select * from qp_crm_CaiGouJF where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader sqlReader = List.GetList(sqlStr);
                // If no row matches or the reader is null, the form stays blank but the reader is
                // still closed and BindAttribute still runs.
                if ((sqlReader != null) && (sqlReader.Read()))
                {
                    CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", sqlReader["CgId"].ToString());
                    CgId.Text = sqlReader["CgId"].ToString();
                    CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", sqlReader["CpId"].ToString());
                    CpId.Text = sqlReader["CpId"].ToString();
                    // DateTime.Parse throws on an empty or non-date value, and only the date part
                    // of the stored value reaches the box.
                    ShijianJh.Text = DateTime.Parse(sqlReader["ShijianJh"].ToString()).ToShortDateString();
                    Shuliang.Text = sqlReader["Shuliang"].ToString();
                    Jieshouren.Text = sqlReader["Jieshouren"].ToString();
                    Beizhu.Text = sqlReader["Beizhu"].ToString();
                }
                if (sqlReader != null)
                {
                    sqlReader.Close();
                }
                BindAttribute();
            }
        }
    }
    public void BindAttribute()
    {
        CgName.Attributes.Add("readonly", "readonly");
        CpName.Attributes.Add("readonly", "readonly");
        ShijianJh.Attributes.Add("readonly", "readonly");
        // The chknull result decides whether the postback happens, because returning false from
        // onclick cancels the submit.
        Button1.Attributes["onclick"] = "javascript:return chknull();";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        
        // int.Parse throws on a missing or non-numeric id before any SQL runs. ShijianJh is
        // readonly on the client, so it normally sends back the short date written at load.
        string strSql = "Update qp_crm_CaiGouJF   Set CgId='" + List.GetFormatStr(CgId.Text) + "',CpId='" + List.GetFormatStr(CpId.Text) + "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Jieshouren='" + List.GetFormatStr(Jieshouren.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
        List.ExeSql(strSql);
        // The log text carries the product name shown on the form, not its id.
        List.InsertLog("修改交付记录[" + CpName.Text + "]", "交付记录");
        Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
    }

}
}
