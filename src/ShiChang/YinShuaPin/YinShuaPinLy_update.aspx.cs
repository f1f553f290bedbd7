/*
 * Edits one printed-material usage record, chosen by the id query value, and keeps item stock in
 * step with the change. The first load fills the item dropdown with names that show current stock,
 * and fills the form from the stored record, keeping the original quantity in Shuliangs. On
 * submit, the stock check, the record update and the stock adjustments all use that original
 * quantity together with whether the item was changed. As a result, stored stock moves by the
 * difference rather than by the full new amount.
 */
namespace mivetia.ShiChang.YinShuaPin
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using ixvetro.Public;
    using System.Data.SqlClient;

    public class YinShuaPinLy_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList YinShuaID;
        protected TextBox LingYong;
        protected DropDownList normalcontent;
        protected TextBox Shijian;
        protected TextBox Shuliang;
        protected TextBox Yongyu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox Shuliangs;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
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

                // The form is filled only on the first load. The dropdowns are bound before the
                // record is read so the stored YinShuaID can be selected among their items.
                if (!this.Page.IsPostBack)
                {
                    BindDroList();
                    BindAttribute();
                    string SqlStr = "select * from qp_crm_YinShuaPinLy where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader SqlReader = List.GetList(SqlStr);
                    if (SqlReader != null && SqlReader.Read())
                    {
                        YinShuaID.SelectedValue = SqlReader["YinShuaID"].ToString();
                        LingYong.Text = SqlReader["LingYong"].ToString();
                        // Shows only the date part; the replace blanks the field when the stored
                        // value renders as the placeholder date in the replace string.
                        Shijian.Text = DateTime.Parse(SqlReader["Shijian"].ToString()).ToShortDateString().Replace("1900/1/1", "");
                        Shuliang.Text = SqlReader["Shuliang"].ToString();
                        // Shuliangs keeps the quantity as loaded, so the submit handler knows how
                        // much was taken from stock before the edit.
                        Shuliangs.Text = SqlReader["Shuliang"].ToString();
                        Yongyu.Text = SqlReader["Yongyu"].ToString();
                    }
                    if (SqlReader != null)
                    {
                        SqlReader.Close();
                    }
                }
            }
        }

        public void BindDroList()
        {
            string strsql = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, strsql, "realname", "realname");
            // Each item's label carries its stock rounded to two decimals, so an item with Kucun
            // 12.5 shows as its name followed by (12.50).
            string strsql1 = "select id,Mingcheng+'('+CONVERT(VARCHAR(20),CONVERT(DECIMAL(38,2),Kucun)) +')' as aaa from qp_crm_YinShuaPin";
            list.Bind_DropDownList_kong(YinShuaID, strsql1, "id", "aaa");
        }

        public void BindAttribute()//绑定属性
        {
            Shijian.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }



        protected void Button1_Click(object sender, EventArgs e)
        {
            // oldYinShuaID is treated as the record's previous item. When it matches the
            // selection, the originally taken quantity counts back toward available stock;
            // otherwise nothing is returned.
            string oldYinShuaID = List.TypeCodecrm("YinShuaID", "qp_crm_YinShuaPinLy", Request.QueryString["id"]);
            //换了印刷品时，原印刷品收回原领用数量，新印刷品不计原领用数量
            string Guihuan = oldYinShuaID == YinShuaID.SelectedValue ? Shuliangs.Text : "0";
            string kucun = "select Kucun from qp_crm_YinShuaPin where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            SqlDataReader SqlReader = List.GetList(kucun);
            if (SqlReader != null && SqlReader.Read())
            {
                // Refuses the change when stock plus the returned quantity is below the new
                // quantity. For example, with stock 10 and an original 4 on the same item, 12 is
                // allowed (10+4-12=2), while 15 is refused and the alert reports 14. On a changed
                // item the new item must hold the full amount.
                if (decimal.Parse(SqlReader["Kucun"].ToString()) + decimal.Parse(Guihuan) - decimal.Parse(Shuliang.Text) < 0)
                {
                    decimal Shuliang1;
                    Shuliang1 = decimal.Parse(SqlReader["Kucun"].ToString()) + decimal.Parse(Guihuan);
                    // Closed here because the early return skips the close below.
                    SqlReader.Close();
                    Response.Write("<script language=javascript>alert('提交失败，领用数量(" + Shuliang.Text + ")>原有库存(" + Shuliang1 + ")!');</script>");
                    return;

                }
            }
            if (SqlReader != null)
            {
                SqlReader.Close();
            }

            string SqlStr = "Update qp_crm_YinShuaPinLy   Set YinShuaID='" + List.GetFormatStr(YinShuaID.SelectedValue) +
    "',LingYong='" + List.GetFormatStr(LingYong.Text) +
    "',Shijian='" + List.GetFormatStr(Shijian.Text) +
    "',Shuliang='" + List.GetFormatStr(Shuliang.Text) +
    "',Yongyu='" + List.GetFormatStr(Yongyu.Text) +
    "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";

            // The record is written before either stock adjustment runs.
            List.ExeSql(SqlStr);

            decimal oldShuliang, newShuliang;
            decimal.TryParse(Guihuan, out oldShuliang);
            decimal.TryParse(Shuliang.Text, out newShuliang);
            // When the item changed, the old item gets its original quantity back. Because Guihuan
            // is 0 in that case, the next query subtracts the full new quantity from the new item.
            if (oldYinShuaID != "" && oldYinShuaID != YinShuaID.SelectedValue)
            {
                List.ExeSql("Update qp_crm_YinShuaPin  Set KuCun=KuCun+@Shuliang where id=@id", "@Shuliang", decimal.Parse(Shuliangs.Text), "@id", int.Parse(oldYinShuaID));
            }
            // For the same item only the difference is applied: stock 10, old 4 and new 12 leave
            // 10+4-12=2. TryParse leaves a value at 0 when its text does not parse.
            string SqlStr1 = "Update qp_crm_YinShuaPin  Set KuCun=KuCun+(" + oldShuliang + ")-(" + newShuliang + ") where id='" + List.GetFormatStr(YinShuaID.SelectedValue) + "'";
            List.ExeSql(SqlStr1);
            List.InsertLog("新增印刷品领用记录[" + YinShuaID.SelectedItem.Text + "]", "印刷品领用记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='YinShuaPinLy.aspx'</script>");

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("YinShuaPinLy.aspx");
        }




    }
}
