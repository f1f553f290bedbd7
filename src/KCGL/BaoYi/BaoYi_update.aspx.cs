/*
 * Lets a logged-in user edit a stored record that added a product quantity to a warehouse, then
 * shifts that quantity in the stock table to match the edit. On first load, Page_Load fills the
 * warehouse list and loads the record named by the id query value. It keeps the record's original
 * quantity in Shuliangs and its original warehouse in ViewState. Button1_Click later uses those
 * two saved values to take the old quantity out of the old warehouse row and put the new quantity
 * into the selected one. Button2 returns to the list page without saving.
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

namespace mivetia.KCGL.BaoYi
{
    public class BaoYi_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CpName;
        protected TextBox Shuliang;
        protected TextBox Riqi;
        protected DropDownList CkId;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CpId;
        /// <summary>
        /// Holds the record's original quantity and is not changed when Shuliang is edited, so the
        /// save step can check against it and reverse it.
        /// </summary>
        protected TextBox Shuliangs;

        /// <summary>
        /// Shared database helper used by every query on this page; the dropdown binder is built
        /// from it on each load.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null; 

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List); 
            // Without a session the script alerts and sends the parent window away, and
            // Response.End stops the rest of the page from running.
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
                    // Matches warehouses whose KcUsername text contains the user name followed by
                    // a comma, so only the user's own warehouses are offered.
                    string tsql1 = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                    // The list is bound before the record is read so that the stored warehouse can
                    // be found and selected in it.
                    list.Bind_DropDownList_kong(CkId, tsql1, "id", "Name");

                    string oldsql = "select * from qp_crm_BaoYi  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader mrd = List.GetList(oldsql);
                    if (mrd != null && mrd.Read())
                    {
                        CpId.Text = mrd["CpId"].ToString();
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", mrd["CpId"].ToString());
                        Shuliang.Text = mrd["Shuliang"].ToString();
                        Shuliangs.Text = mrd["Shuliang"].ToString();  
                        Riqi.Text = System.DateTime.Parse(mrd["Riqi"].ToString()).ToShortDateString();
                        // If the stored warehouse is not in the user's list, the dropdown keeps
                        // its default selection, while ViewState still records the stored
                        // warehouse.
                        if (CkId.Items.FindByValue(mrd["CkId"].ToString()) != null)
                        {
                            CkId.SelectedValue = mrd["CkId"].ToString();
                        }
                        // Survives the postback so the reversal in Button1_Click hits the original
                        // warehouse row even if the user picks another warehouse.
                        ViewState["CkId"] = mrd["CkId"].ToString();
                        Beizhu.Text = mrd["Beizhu"].ToString();
                    }
                    if (mrd != null)
                    {
                        mrd.Close();
                    }
                }
            }
        }
        //脚本
        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            // The client functions return false to cancel the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sqlkufangl = "select Shuliang from qp_crm_KuFangLB where CpId='" + CpId.Text.Replace("'", "''") + "' and CkId='" + CkId.SelectedValue + "'";
            SqlDataReader klrd = List.GetList(sqlkufangl);
            if (klrd != null && klrd.Read())
            {
                // Current stock in the selected warehouse plus the new quantity. For example,
                // stock 10, new 3 and original 20 give 13, which is less than 20, so the save is
                // refused.
                decimal sl = decimal.Parse(klrd["Shuliang"].ToString()) + decimal.Parse(Shuliang.Text);
                if (sl < decimal.Parse(Shuliangs.Text))
                {
                    Response.Write("<script language=javascript>alert('产品：[" + HttpUtility.JavaScriptStringEncode(CpName.Text) + "]在仓库：[" + CkId.SelectedItem.Text + "]剩余库存量为：[" + klrd["Shuliang"].ToString() + "]小于原报溢量：[" + Shuliangs.Text + "]不能进行报溢！');</script>");
                }
                else
                {
                    // int.Parse on the id query value throws when it is missing or not numeric.
                    string sqlstr = "Update qp_crm_BaoYi  Set  CpId='" + List.GetFormatStr(CpId.Text) + "'," +
                      "Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Riqi='" + List.GetFormatStr(Riqi.Text) + "'," +
                      "CkId='" + CkId.SelectedValue + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
                    List.ExeSql(sqlstr);
                    // The old quantity is removed from the original warehouse and then the new
                    // quantity is added to the selected one. When both are the same warehouse, the
                    // net change is new minus old: stock 10, old 20 and new 15 leave 5.
                    string updatesq = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + Shuliangs.Text + "" +
                        "  where CkId='" + List.GetFormatStr(Convert.ToString(ViewState["CkId"])) + "' and CpId='" + CpId.Text.Replace("'", "''") + "'";
                    List.ExeSql(updatesq);
                    updatesq = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang+" + Shuliang.Text + "" +
                        "  where CkId='" + CkId.SelectedValue + "' and CpId='" + CpId.Text.Replace("'", "''") + "'";
                    List.ExeSql(updatesq);
                    // Runs only after both stock updates, passing the new quantity and the record
                    // id.
                    List.Updatelsz_sl("14", Shuliang.Text, "0", "/KCGL/BaoYi/BaoYi_lsz.aspx", Request.QueryString["id"].ToString());
                    List.InsertLog("修改报溢单", "报溢单");
                    Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoYi.aspx'</script>");
                }
            }
            else
            {
                Response.Write("<script language=javascript>alert('报溢仓库中未找到该产品！');</script>");
            }
            if (klrd != null)
            {
                klrd.Close();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without touching the record or stock.
            Response.Redirect("BaoYi.aspx");
        }
    }
}
