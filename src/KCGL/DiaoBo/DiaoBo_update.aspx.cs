/*
 * Edits a stock transfer record between two warehouses. The first GET fills both warehouse
 * dropdowns from every qp_crm_KuFang row and loads the qp_crm_DiaoBo row named by the query-string
 * id. On save, Button1 reads the product's stock row in qp_crm_KuFangLB for the DcCkId warehouse.
 * It writes the edit and a log entry only when that stock covers the entered quantity.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.KCGL.DiaoBo
{
    public class DiaoBo_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CpName;
        protected TextBox Shuliang;
        protected TextBox Riqi;
        protected DropDownList DrCkId;
        protected DropDownList DcCkId;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CpId;

        Db List = new Db();
        BindDrowDownList list = null;
         protected void Page_Load(object sender, EventArgs e)
        {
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
                    BindAttribute();
                    // Both lists use the same unfiltered query, so any warehouse can be chosen on
                    // either side.
                    string sReader = "select * from qp_crm_KuFang";

                    list.Bind_DropDownList_kong(DrCkId, sReader, "id", "Name");

                    string sReader2 = "select * from qp_crm_KuFang";

                    list.Bind_DropDownList_kong(DcCkId, sReader2, "id", "Name");


                        string strSql = "select * from qp_crm_DiaoBo  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader reader = List.GetList(strSql);
                    if (reader != null && reader.Read())
                    {
                        CpId.Text = reader["CpId"].ToString();
                        // The product name is looked up from qp_crm_ChangPin by CpId for display
                        // only. The CpId box is the value that gets saved.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", reader["CpId"].ToString());
                        Shuliang.Text = reader["Shuliang"].ToString();
                        // The date is shown without its time part; DateTime.Parse throws for an
                        // empty or non-date value.
                        Riqi.Text = DateTime.Parse(reader["Riqi"].ToString()).ToShortDateString();
                        DrCkId.SelectedValue = reader["DrCkId"].ToString();
                        DcCkId.SelectedValue = reader["DcCkId"].ToString();
                        Beizhu.Text = reader["Beizhu"].ToString();


                    }
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 绑定class属性
        /// </summary>
        public void BindAttribute()
        {
            // readonly blocks typing in the product name and date boxes, but their values are
            // still posted back.
            CpName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The stock lookup pairs the product in CpId with the DcCkId warehouse. When no row
            // exists for that pair, the else branch reports the product as missing and nothing is
            // saved.
            string strSqlxg = "select Shuliang from qp_crm_KuFangLB where CpId='" + List.GetFormatStr(CpId.Text) + "' and CkId='" + List.GetFormatStr(DcCkId.SelectedValue) + "'";
            SqlDataReader readerxg = List.GetList(strSqlxg);
            if (readerxg != null && readerxg.Read())
            {
                // Saving is refused only when stock is strictly less than the entered quantity:
                // stock 5 with quantity 8 alerts, while quantity 5 passes. decimal.Parse throws if
                // either value is not a number.
                if (decimal.Parse(readerxg["Shuliang"].ToString())<decimal.Parse(Shuliang.Text))
                {
                    // Each inserted value goes through JavaScriptStringEncode, so quotes or line
                    // breaks in names do not end the alert string early.
                    Response.Write("<script language=javascript>alert('产品：["+HttpUtility.JavaScriptStringEncode(CpName.Text)+"]在仓库：["+HttpUtility.JavaScriptStringEncode(DcCkId.SelectedItem.Text)+"]剩余库存量为：["+ HttpUtility.JavaScriptStringEncode(readerxg["Shuliang"].ToString()) +"]小于调出量：["+HttpUtility.JavaScriptStringEncode(Shuliang.Text)+"]不能进行调拨！');</script>");                
                }
                else
                {
                    string strSql;
                    // Only the qp_crm_DiaoBo row is written; this method changes no stock
                    // quantity. int.Parse throws on a missing or non-numeric id before ExeSql
                    // runs.
                    strSql = "Update qp_crm_DiaoBo  Set " +
                        "  CpId='" + List.GetFormatStr(CpId.Text) + "'" +
                    ",Shuliang='" + List.GetFormatStr(Shuliang.Text) + "'" +
                    ",Riqi='" + List.GetFormatStr(Riqi.Text) + "'" +
                    ",DrCkId='" + List.GetFormatStr(DrCkId.SelectedValue) + "'" +
                    ",DcCkId='" + List.GetFormatStr(DcCkId.SelectedValue) + "'" +
                    ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'" +
                    " where id='" + int.Parse(Request.QueryString["id"]) + "'";
                    List.ExeSql(strSql);
                    // The log entry is written only in the branch that runs the update.
                    List.InsertLog("修改库间调拨", "库间调拨");
                    Response.Write("<script language=javascript>alert('提交成功！');window.location.href='DiaoBo.aspx'</script>");                 
                }
            }
            else
            {
                Response.Write("<script language=javascript>alert('调出仓库中未找到该产品！');</script>");
            }

            // The reader is closed once, after whichever branch ran.
            if (readerxg != null)
            {
                readerxg.Close();
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("DiaoBo.aspx");
        }
    }
}
