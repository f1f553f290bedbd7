/*
 * Edits one qp_crm_GuanHuai row, chosen by the id query-string value. Page_Load builds the
 * BindDrowDownList helper over the List field on every request. After the session check, and only
 * on the first request, it fills two drop-down lists, marks fields read-only and loads the row
 * into editable controls. Button1_Click writes all fields back with one UPDATE statement, logs the
 * change with the subject, and closes the window after a script alert.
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
    public partial class GuanHuai_update : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This is created on every request, before the session check, so it exists whenever
            // BindDroList runs.
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    // BindDroList must run before the row is read. Leixing.SelectedValue can only
                    // pick an item that is already in the list, and a value missing from its items
                    // makes that assignment fail.
                    BindDroList();
                    BindAttribute();
                    string sql = "select * from qp_crm_GuanHuai where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                        KhId.Text = dr["KhId"].ToString();
                        // Raw values are put into text boxes rather than encoded, because the
                        // edited text is posted back and saved as is.
                        Lxr.Text = dr["Lxr"].ToString();
                        Zhuti.Text = dr["Zhuti"].ToString();
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                        Neirong.Text = dr["Neirong"].ToString();
                        Zhixingren.Text = dr["Zhixingren"].ToString();
                        // The stored Leixing is a qp_crm_DataFile id, which matches the value
                        // field bound in BindDroList.
                        Leixing.SelectedValue = dr["Leixing"].ToString();
                        Fankui.Text = dr["Fankui"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
        public void BindDroList()
        {
            // There is no real filter ("1=1"), so every qp_crm_Username row becomes one item.
            // Realname serves as both the value and the text.
            string sqlRealname = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, sqlRealname, "realname", "realname");

            // Only type 10 entries that are not flagged deleted are offered. Id is the value and
            // Name the shown text.
            string sqlLeixing = "select * from qp_crm_DataFile where type=10 and ifdel=0";
            list.Bind_DropDownList_kong(Leixing, sqlLeixing, "id", "Name");
        }
        public void BindAttribute()
        {
            // The readonly attribute only stops typing in the browser. KhName is never saved, and
            // Shijian is still read back in Button1_Click.
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            // Button1 posts back only when chknull() returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {



            // Each text value passes through List.GetFormatStr before it is quoted. The id goes
            // through int.Parse, so a missing or non-numeric id throws before any SQL runs. For
            // example, ?id=12 gives " where id='12'".
            String strOrder = "Update qp_crm_GuanHuai "
                            + " Set KhId='" + List.GetFormatStr(KhId.Text) + "'"
                            + ",Lxr='" + List.GetFormatStr(Lxr.Text) + "'"
                            + ",Zhuti='" + List.GetFormatStr(Zhuti.Text) + "'"
                            + ",Shijian='" + List.GetFormatStr(Shijian.Text) + "'"
                            + ",Neirong='" + List.GetFormatStr(Neirong.Text) + "'"
                            + ",Zhixingren='" + List.GetFormatStr(Zhixingren.Text) + "'"
                            + ",Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "'" 
                            + ",Fankui='" + List.GetFormatStr(Fankui.Text) + "'" 
                            + ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'" 
                            + " where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strOrder);
            // The log uses the subject as just submitted, not the one loaded.
            List.InsertLog("修改客户关怀[" + Zhuti.Text + "]", "客户关怀");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");

        }
    }
}
