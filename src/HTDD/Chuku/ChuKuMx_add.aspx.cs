/*
 * Adds a line to qp_crm_ChuKuMx for the record given by the keyid query value. On submit it first
 * looks for a qp_crm_KuFangLB row pairing the CkId warehouse from the query string with the
 * entered CpId. If there is none, an alert naming the warehouse is written and nothing is
 * inserted. Otherwise the line is inserted and logged, and the popup closes.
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
    public partial class ChuKuMx_add : System.Web.UI.Page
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
                }
            }
        }
        public void BindAttribute()
        {
            // The readonly attribute only stops typing in the browser; the box still posts its
            // value back.
            CpName.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string strsql_exist = "select id from qp_crm_KuFangLB  where CkId='" + List.GetFormatStr(Request.QueryString["CkId"]) + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
            SqlDataReader dr = List.GetList(strsql_exist);
            // The reader is closed before the alert is written, because nothing more is read from
            // it on this branch.
            if (!dr.Read())
            {
              dr.Close();
              // The warehouse name in the alert comes from TypeCode on qp_crm_KuFang with the CkId
              // value.
              Response.Write("<script language=javascript>alert('当前仓库[" + List.TypeCode("qp_crm_KuFang", Request.QueryString["CkId"].ToString()) + "]中不存在此产品！');</script>");
            }
            else
            {
                if (dr != null)
                {
                    dr.Close();
                }

                // The quantity is stored as the submitted text; this page does no numeric check on
                // it.
                string strsql = "insert into qp_crm_ChuKuMx (Keyid,CpId,ShuLiang,Beizhu) values ('" + List.GetFormatStr(Request.QueryString["keyid"]) + "','" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(ShuLiang.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
                List.ExeSql(strsql);
                List.InsertLog("新增出库明细[" + CpName.Text + "]", "销售出库");
                Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
            }
        }
    }
}
