/*
 * Edits one sales-opportunity row in qp_crm_JiHui, chosen by the id query parameter. On the first
 * request it binds the source and stage drop-downs, loads the row into the form, and copies the
 * stored stage into the JieduanId text box. On submit it compares that saved stage with the stage
 * now selected. If the stage changed, the update also writes today's date to JdShijian; if not,
 * the same update runs without that column. Both paths log the edit and close the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.PublicPage
{
    public partial class JiHui_update : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // The drop-downs are bound before the row is read because the SelectedValue
                // assignments below need their items to exist; a stored value that has no matching
                // item makes that assignment throw.
                this.BindDroList();
                this.BindAttribute();
                string strsql = "select * from qp_crm_JiHui where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader dr = List.GetList(strsql);
                if (dr != null && dr.Read())
                {
                    KhName.Text = List.TypeCode("qp_crm_Customer", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    // Shijian and QdRiqi are both reparsed and shown as short dates, so a null or
                    // non-date value in either column throws.
                    Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString();
                    Zhuti.Text = dr["Zhuti"].ToString();
                    Laiyuan.SelectedValue = dr["Laiyuan"].ToString();
                    Tigongren.Text = dr["Tigongren"].ToString();
                    Xuqiu.Text = dr["Xuqiu"].ToString();
                    QdRiqi.Text = DateTime.Parse(dr["QdRiqi"].ToString()).ToShortDateString();
                    Jine.Text = dr["Jine"].ToString();
                    Jieduan.SelectedValue = dr["Jieduan"].ToString();
                    Keneng.SelectedValue = dr["Keneng"].ToString();
                    Zhuangtai.SelectedValue = dr["Zhuangtai"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                    // Keeps the stage as loaded so Button1_Click can tell whether the user changed
                    // it; being a text box, its value comes back on postback.
                    JieduanId.Text = dr["Jieduan"].ToString();
                }
                if (dr != null) dr.Close();
            }
        }
        public void BindDroList()
        {
            // Laiyuan gets DataFile rows of type 13 and Jieduan gets rows of type 14, both limited
            // to ifdel 0 and using id as value and Name as text.
            string strsql = "select * from qp_crm_DataFile where type=13 and ifdel=0";  
            list.Bind_DropDownList_kong(Laiyuan, strsql, "id", "Name");

            string strsql1 = "select * from qp_crm_DataFile where type=14 and ifdel=0";
            list.Bind_DropDownList_kong(Jieduan, strsql1, "id", "Name");


        }
        public void BindAttribute()
        {
            // readonly attributes keep the browser from editing these fields while their values
            // still post back.
            QdRiqi.Attributes.Add("readonly", "readonly");               
            KhName.Attributes.Add("readonly", "readonly");
            Shijian.Attributes.Add("readonly", "readonly");
            // The submit posts back only if the client function chknull returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string strsql = null;
            // Example: if the stage was loaded as "5" and the user picks "7", the first branch
            // runs and JdShijian is set to today; if the user leaves "5", the second branch runs
            // and JdShijian keeps its old value.
            if (JieduanId.Text != Jieduan.SelectedValue)
            {
                // Both statements write the same twelve columns, and only this one adds JdShijian,
                // so a change to the column list has to be made in both; int.Parse throws on a
                // missing or non-numeric id before any update runs.
                strsql = "Update qp_crm_JiHui   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Laiyuan='" + List.GetFormatStr(Laiyuan.SelectedValue) + "',Tigongren='" + List.GetFormatStr(Tigongren.Text) + "',Xuqiu='" + List.GetFormatStr(Xuqiu.Text) + "',QdRiqi='" + List.GetFormatStr(QdRiqi.Text) + "',Jine='" + List.GetFormatStr(Jine.Text) + "',Jieduan='" + List.GetFormatStr(Jieduan.SelectedValue) + "',Keneng='" + List.GetFormatStr(Keneng.SelectedValue) + "',Zhuangtai='" + List.GetFormatStr(Zhuangtai.SelectedValue) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "',JdShijian='" + DateTime.Now.ToShortDateString() + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(strsql);
            }
            else
            {
                strsql = "Update qp_crm_JiHui   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Laiyuan='" + List.GetFormatStr(Laiyuan.SelectedValue) + "',Tigongren='" + List.GetFormatStr(Tigongren.Text) + "',Xuqiu='" + List.GetFormatStr(Xuqiu.Text) + "',QdRiqi='" + List.GetFormatStr(QdRiqi.Text) + "',Jine='" + List.GetFormatStr(Jine.Text) + "',Jieduan='" + List.GetFormatStr(Jieduan.SelectedValue) + "',Keneng='" + List.GetFormatStr(Keneng.SelectedValue) + "',Zhuangtai='" + List.GetFormatStr(Zhuangtai.SelectedValue) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
                List.ExeSql(strsql);
            }
            
            // The edit is logged in either branch, named by the current Zhuti text.
            List.InsertLog("修改销售机会[" + Zhuti.Text + "]", "销售机会");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
        
    }
}
