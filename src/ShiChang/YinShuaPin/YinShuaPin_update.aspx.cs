/*
 * Edits one qp_crm_YinShuaPin record selected by the id query-string value. The first load copies
 * its columns into text boxes. Button1 writes all nine fields back in one UPDATE, logs the change
 * under the new Mingcheng and returns to YinShuaPin.aspx. Button2 goes back without saving.
 */
namespace mivetia.ShiChang.YinShuaPin
{
    using ixvetro.Public;
    using System;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class YinShuaPin_update : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected TextBox Danwei;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        private Db List = new Db();
        protected TextBox Miaoshu;
        protected TextBox Mingcheng;
        protected TextBox Kucun;
        protected TextBox Yinliang;
        protected TextBox YinShua;
        protected TextBox Zongjia;
        protected TextBox JieQiaRen;
        protected TextBox LianXi;

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Every field, including the quantity and price boxes, is written as a quoted text
            // value. int.Parse throws on a missing or non-numeric id before any SQL runs.
            string cmdText = "Update qp_crm_YinShuaPin   Set Mingcheng='" + this.List.GetFormatStr(this.Mingcheng.Text) + "',Yinliang='" + this.List.GetFormatStr(this.Yinliang.Text) + "',Kucun='" + this.List.GetFormatStr(this.Kucun.Text) + "',Zongjia='" + this.List.GetFormatStr(this.Zongjia.Text) + "',Danwei='" + this.List.GetFormatStr(this.Danwei.Text) + "',Miaoshu='" + this.List.GetFormatStr(this.Miaoshu.Text) + "',YinShua='" + this.List.GetFormatStr(this.YinShua.Text) + "',JieQiaRen='" + this.List.GetFormatStr(this.JieQiaRen.Text) + "',LianXi='" + this.List.GetFormatStr(this.LianXi.Text) + "'  where id='" + int.Parse(base.Request.QueryString["id"]) + "'";
            this.List.ExeSql(cmdText);
            this.List.InsertLog("修改印刷品[" + this.Mingcheng.Text + "]", "印刷品管理");
            // After the alert, the script sends the browser back to the list page.
            base.Response.Write("<script language=javascript>alert('提交成功！');window.location.href='YinShuaPin.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("YinShuaPin.aspx");
        }

        public void BindAttribute()
        {
            // chknull's return value decides whether the save postback is sent. Button2 shows the
            // wait indicator before leaving.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (base.Session["username"] == null)
            {
                base.Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                base.Response.End();
            }
            else if (!base.IsPostBack)
            {
                this.BindAttribute();
                string cmdText = "select * from qp_crm_YinShuaPin where id='" + this.List.GetFormatStr(this.Request.QueryString["id"]) + "'";
                SqlDataReader reader = this.List.GetList(cmdText);
                // When no row matches the id, the boxes stay empty. Saving would then run an
                // UPDATE that affects no row.
                if ((reader != null) && reader.Read())
                {
                    this.Mingcheng.Text = reader["Mingcheng"].ToString();
                    this.Yinliang.Text = reader["Yinliang"].ToString();
                    this.Kucun.Text = reader["Kucun"].ToString();
                    this.Zongjia.Text = reader["Zongjia"].ToString();
                    this.Danwei.Text = reader["Danwei"].ToString();
                    this.Miaoshu.Text = reader["Miaoshu"].ToString();
                    this.YinShua.Text = reader["YinShua"].ToString();
                    this.JieQiaRen.Text = reader["JieQiaRen"].ToString();
                    this.LianXi.Text = reader["LianXi"].ToString();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
