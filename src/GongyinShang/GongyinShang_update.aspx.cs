/*
 * Edits one qp_crm_GongyinShang record chosen by the id query value. On first load it fills the
 * two drop-downs, wires the client-side button scripts, and then loads the record into the form.
 * The drop-downs must be filled before the record is read so that the stored values can be
 * selected. Button1 writes every field back in one UPDATE, logs the change and sends the browser
 * to GongyinShang.aspx; Button2 only redirects there.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.GongyinShang
{
    public partial class GongyinShang_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The binder is built on every request around the same Db. It must exist before
            // BindDroList runs.
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                    string sql = "select * from qp_crm_GongyinShang  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    // The null check covers GetList giving no reader. If no row matches the id,
                    // the form stays blank.
                    if (dr != null && dr.Read())
                    {
                        
                        ZhuJi.Text = dr["ZhuJi"].ToString();
                        Mingcheng.Text = dr["Mingcheng"].ToString();
                        // A stored value that is missing from the list, for example a category
                        // with ifdel set, is skipped. Setting SelectedValue to a value not in
                        // Items would throw instead.
                        if (Fenlei.Items.FindByValue(dr["Fenlei"].ToString()) != null)
                            Fenlei.SelectedValue = dr["Fenlei"].ToString();
                        if (Dengji.Items.FindByValue(dr["Dengji"].ToString()) != null)
                            Dengji.SelectedValue = dr["Dengji"].ToString();
                        JianJie.Text = dr["JianJie"].ToString();
                        GuoJia.Text = dr["GuoJia"].ToString();
                        Dianhua.Text = dr["Dianhua"].ToString();
                        Shengfen.Text = dr["Shengfen"].ToString();
                        Chuanzheng.Text = dr["Chuanzheng"].ToString();
                        Chengshi.Text = dr["Chengshi"].ToString();
                        Wangzhi.Text = dr["Wangzhi"].ToString();
                        YouBian.Text = dr["YouBian"].ToString();
                        Dizhi.Text = dr["Dizhi"].ToString();
                        Remark.Text = dr["Remark"].ToString();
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
            string ssql = "select * from qp_crm_DataFile where type=29 and ifdel=0";//分类
            // Each list uses the DataFile id as the item value and Name as the shown text.
            list.Bind_DropDownList_kong(Fenlei, ssql, "id", "Name");
            string ssql1 = "select * from qp_crm_DataFile where type=30 and ifdel=0";//等级
            list.Bind_DropDownList_kong(Dengji, ssql1, "id", "Name");
        }

        public void BindAttribute()
        {
            // Returning false from an onclick script cancels the click, so the postback only
            // happens when chknull returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // int.Parse runs while the string is being built, so a missing or non-numeric id
            // throws before ExeSql is reached.
            string sql_update = "Update qp_crm_GongyinShang   Set ZhuJi='"+List.GetFormatStr(ZhuJi.Text)+"',Mingcheng='"+List.GetFormatStr(Mingcheng.Text)+"',Fenlei='"+Fenlei.SelectedValue+"',Dengji='"+Dengji.SelectedValue+"',JianJie='"+List.GetFormatStr(JianJie.Text)+"',GuoJia='"+List.GetFormatStr(GuoJia.Text)+"',Dianhua='"+List.GetFormatStr(Dianhua.Text)+"',Shengfen='"+List.GetFormatStr(Shengfen.Text)+"',Chuanzheng='"+List.GetFormatStr(Chuanzheng.Text)+"',Chengshi='"+List.GetFormatStr(Chengshi.Text)+"',Wangzhi='"+List.GetFormatStr(Wangzhi.Text)+"',YouBian='"+List.GetFormatStr(YouBian.Text)+"',Dizhi='"+List.GetFormatStr(Dizhi.Text)+"',Remark='"+List.GetFormatStr(Remark.Text)+"' where id='"+int.Parse(Request.QueryString["id"])+"'";
            List.ExeSql(sql_update);
            // The log entry records the ZhuJi text as it was submitted.
            List.InsertLog("修改供应商管理["+ZhuJi.Text+"]","供应商管理");
           
             // The alert runs first, then the script moves the browser, while the rest of the page
             // still renders behind it.
             Response.Write("<script language=javascript>alert('提交成功！');window.location.href='GongyinShang.aspx'</script>"); 

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("GongyinShang.aspx");
        }
    }
}
