/*
 * Edits one qp_crm_ChuKuMx line chosen by the id query value. First load fills the form from the
 * row. Button1 writes CpId, quantity and note back, logs the change and closes the popup. Unlike
 * the add page, it does not check that the product exists in the warehouse.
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

namespace mivetia.HTDD.Chuku
{
    public partial class ChuKuMx_update : System.Web.UI.Page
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
                    string sql = "select * from qp_crm_ChuKuMx  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader dr = List.GetList(sql);
                    // If no row has the id, the boxes stay empty, and a submit then writes empty
                    // values to that id.
                    if (dr != null && dr.Read())
                    {
                       
                        CpId.Text = dr["CpId"].ToString();
                        // The product name shown is looked up from qp_crm_ChangPin by CpId. Only
                        // CpId is saved back, so the name is for display.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        ShuLiang.Text = dr["ShuLiang"].ToString();
                        Beizhu.Text = dr["Beizhu"].ToString();
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }

                }
            }
        }
        public void BindAttribute()
        {
            // CpName cannot be typed into in the browser, but its posted value is still used in
            // the log text.
            CpName.Attributes.Add("readonly", "readonly");
            
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }



        protected void Button1_Click(object sender, EventArgs e)
        {

            // int.Parse on the query id throws before the UPDATE runs if the id is missing or not
            // a number.
            string sql_update = "Update qp_crm_ChuKuMx  Set  CpId='" + List.GetFormatStr(CpId.Text) + "',ShuLiang='" + List.GetFormatStr(ShuLiang.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql_update);
            List.InsertLog("修改出库明细[" + CpName.Text + "]", "销售出库");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
          

        }
    }
}
