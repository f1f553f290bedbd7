/*
 * Edits one qp_crm_RuKuMx row. On first load it reads the row named by the id query-string value
 * into the form, showing a product name looked up from the row's CpId. On submit it writes CpId,
 * ShuLiang and Beizhu back to that row and records an operation-log entry. The login check in
 * Page_Load runs on every request, including the submit postback, before Button1_Click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.RuKu
{
    public class RuKuMx_update : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox CpName;
        protected System.Web.UI.WebControls.TextBox ShuLiang;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox CpId;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        #region 页面初始事件
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // With no session login, the script sends the top window to /main_d.aspx and
            // Response.End stops the request, so neither the form fill nor Button1_Click runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The form is filled only on the first request; refilling on postback would
                // overwrite what the user typed before Button1_Click reads the boxes.
                if (!this.Page.IsPostBack)
                {

                    BindAttribute();
                    string strSql = "select * from qp_crm_RuKuMx  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader sdr = List.GetList(strSql);
                    // If no row matches the id, the text boxes keep their markup defaults.
                    if (sdr != null && sdr.Read())
                    {

                        CpId.Text = sdr["CpId"].ToString();
                        // CpName is only for display: BindAttribute makes it read-only and the
                        // update never writes it.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", sdr["CpId"].ToString());
                        ShuLiang.Text = sdr["ShuLiang"].ToString();
                        Beizhu.Text = sdr["Beizhu"].ToString();

                    }
                    if (sdr != null)
                    {
                        sdr.Close();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 入库明细修改页面有关的javascript定义
        /// </summary>
        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        #region 操作按钮部分
        /// <summary>
        /// 修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string SqlStr;
            // int.Parse makes a non-numeric id throw before ExeSql, so no update runs; the row
            // updated is the one loaded by the same query-string id.
            SqlStr = "Update qp_crm_RuKuMx  Set  CpId='" + List.GetFormatStr(CpId.Text) + "'"
                                 + ",ShuLiang='" + List.GetFormatStr(ShuLiang.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(SqlStr);


            //加入操作日志
            List.InsertLog("修改入库明细[" + CpName.Text + "]", "采购入库");
            // The alert confirms the save and then closes the popup window.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }
        #endregion
    }
}
