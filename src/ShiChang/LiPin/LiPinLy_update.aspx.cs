/*
 * Edits an existing gift-issue record and moves stock to match. On first load it reads the record
 * named by the id query value into the form and copies the saved quantity into Shuliangs as the
 * old amount. On submit it checks whether the new quantity fits the stock once the old amount is
 * given back, updates the record, returns the old amount to the old gift if the gift changed, and
 * adjusts the chosen gift's stock. The order of these steps matters because each stock update
 * assumes the record and the old amount read before it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace mivetia.ShiChang.LiPin
{
    public class LiPinLy_update : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList YinShuaID;
        protected System.Web.UI.WebControls.TextBox LingYong;
        protected System.Web.UI.WebControls.DropDownList normalcontent;
        protected System.Web.UI.WebControls.TextBox Shijian;
        protected System.Web.UI.WebControls.TextBox Shuliang;
        protected System.Web.UI.WebControls.TextBox Yongyu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox Shuliangs;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        //申明绑定类型参数
        ixvetro.Public.BindDrowDownList list = null;
        /// <summary>
        /// The binder is created before BindDroList, which fills both dropdowns from it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            string sql;
            SqlDataReader dr;
            //是否登录过
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                //绑定下拉列表
                this.BindDroList();
                //绑定控件属性
                this.BindAttribute();
                ///***********显示更新数据记录开始**********/
                sql = "select * from qp_crm_LiPinLy where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sql);
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        YinShuaID.SelectedValue = dr["YinShuaID"].ToString();
                        LingYong.Text = dr["LingYong"].ToString();
                        // A date that prints as "1900/1/1" is shown as an empty box.
                        Shijian.Text = DateTime.Parse(dr["Shijian"].ToString()).ToShortDateString().Replace("1900/1/1", "");
                        Shuliang.Text = dr["Shuliang"].ToString();
                        // Shuliangs keeps the quantity as loaded so Button1_Click knows how much
                        // was issued before the edit.
                        Shuliangs.Text = dr["Shuliang"].ToString();
                        Yongyu.Text = dr["Yongyu"].ToString();
                    }
                }
                if (dr != null)
                {
                    dr.Close();
                }
                ///***********显示更新数据记录结束**********/
            }
        }
        public void BindDroList()
        {
            string sql = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, sql, "realname", "realname");
            sql = "select id,Mingcheng+'('+CONVERT(VARCHAR(20),CONVERT(DECIMAL(38,2),Kucun)) +')' as aaa from qp_crm_LiPin";
            list.Bind_DropDownList_kong(YinShuaID, sql, "id", "aaa");
        }
        public void BindAttribute()
        {
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        /// <summary>
        /// Worked case with the same gift: stock 3, old amount 5 and new quantity 7 give 3+5-7=1,
        /// so the edit passes and stock becomes 1; with a different gift Guihuan is "0" and only
        /// that gift's stock is checked.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Reads the stored gift id of this record through TypeCodecrm; it is compared with the
            // selection and parsed as an int when the gift changed.
            string oldYinShuaID = List.TypeCodecrm("YinShuaID", "qp_crm_LiPinLy", Request.QueryString["id"]);
            //换了礼品时，原礼品收回原领用数量，新礼品不计原领用数量
            string Guihuan = oldYinShuaID == YinShuaID.SelectedValue ? Shuliangs.Text : "0";
            string sql1 = "select Kucun from qp_crm_LiPin where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            SqlDataReader dr1 = List.GetList(sql1);
            if (dr1 != null)
            {
                if (dr1.Read())
                {
                    // Parse errors in the stock, the old amount or the new quantity throw before
                    // any update runs.
                    if (decimal.Parse(dr1["Kucun"].ToString()) + decimal.Parse(Guihuan) - decimal.Parse(Shuliang.Text) < 0)
                    {
                        decimal yuan = decimal.Parse(dr1["Kucun"].ToString()) + decimal.Parse(Guihuan);
                        Response.Write("<script language=javascript>alert('提交失败，领用数量(" + Shuliang.Text + ")>原有库存(" + yuan + ")!');</script>");
                        return;
                    }
                }
            }
            if (dr1 != null)
            {
                dr1.Close();
            }
            // int.Parse on the query id throws for a missing or non-numeric id, so the record
            // stays unchanged.
            string sql = "Update qp_crm_LiPinLy   Set YinShuaID='" + List.GetFormatStr(YinShuaID.SelectedValue) + "',LingYong='" + List.GetFormatStr(LingYong.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Yongyu='" + List.GetFormatStr(Yongyu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // When the gift changed, the whole old amount goes back to the previous gift through a
            // parameterized update.
            if (oldYinShuaID != "" && oldYinShuaID != YinShuaID.SelectedValue)
            {
                List.ExeSql("Update qp_crm_LiPin  Set KuCun=KuCun+@Shuliang where id=@id", "@Shuliang", decimal.Parse(Shuliangs.Text), "@id", int.Parse(oldYinShuaID));
            }
            // Adds the returned amount and subtracts the new quantity in one statement; Guihuan is
            // "0" when the gift changed, so the new gift just loses the new quantity.
            string sql2 = "Update qp_crm_LiPin  Set KuCun=KuCun+'" + List.GetFormatStr(Guihuan) + "'-'" + List.GetFormatStr(Shuliang.Text) + "' where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            List.ExeSql(sql2);
            List.InsertLog("新增礼品领用记录[" + YinShuaID.SelectedItem.Text + "]", "礼品领用记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='LiPinLy.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("LiPinLy.aspx");
        }
    }
}
