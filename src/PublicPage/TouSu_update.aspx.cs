/*
 * Edits one qp_crm_TouSu record identified by the id query-string value. On first load, it fills
 * Fenlei from qp_crm_DataFile type 21, copies the stored record into the form, and works out how
 * long the case took from Shijian to JieshuSj. Button1 writes every field back in one UPDATE, and
 * the Jieguo choice decides what happens to JieshuSj. The change is then logged and the window
 * closed.
 */
namespace mivetia.PublicPage
{
    using ixvetro.Public;
    using System;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TouSu_update : Page
    {
        protected Button Button1;
        protected RadioButtonList Chengdu;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected TextBox Huifang;
        protected RadioButtonList Jieguo;
        protected Label JieshuSj;
        protected TextBox Fankui;
        protected TextBox Beizhu;
        protected TextBox Guocheng;
        protected TextBox Jiedai;
        protected TextBox KhId;
        protected Label KhName;
        protected DropDownList Fenlei;
        protected TextBox Miaoshu;
        protected TextBox Shijian;
        protected TextBox Toushuren;
        protected TextBox Zhuti;
        protected Label Yongshi;
        private Db List = new Db();
        private BindDrowDownList list = null;

        /// <summary>
        /// Both branches update the same columns. They differ only in how JieshuSj is written.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string cmdText;
            if (this.Jieguo.SelectedValue == "3")
            {
                // With Jieguo "3", the CASE reads the row's stored Jieguo. A row already at "3"
                // keeps its JieshuSj, and any other row gets the current server time. So the
                // finish time is set once, on the first save that moves the record to "3".
                // int.Parse throws if the id query value is missing or not a number.
                cmdText = "Update qp_crm_TouSu   Set KhId='" + this.List.GetFormatStr(this.KhId.Text) + "',Zhuti='" + this.List.GetFormatStr(this.Zhuti.Text) + "',Jiedai='" + this.List.GetFormatStr(this.Jiedai.Text) + "',Fenlei='" + this.Fenlei.SelectedValue + "',Miaoshu='" + this.List.GetFormatStr(this.Miaoshu.Text) + "',Shijian='" + this.List.GetFormatStr(this.Shijian.Text) + "',Toushuren='" + this.List.GetFormatStr(this.Toushuren.Text) + "',Chengdu='" + this.Chengdu.SelectedValue + "',Guocheng='" + this.List.GetFormatStr(this.Guocheng.Text) + "',Jieguo='" + this.Jieguo.SelectedValue + "',JieshuSj=CASE WHEN Jieguo='3' THEN JieshuSj ELSE '" + DateTime.Now.ToString() + "' END,Fankui='" + this.List.GetFormatStr(this.Fankui.Text) + "',Huifang='" + this.List.GetFormatStr(this.Huifang.Text) + "',Beizhu='" + this.List.GetFormatStr(this.Beizhu.Text) + "'  where id='" + int.Parse(base.Request.QueryString["id"]) + "'";
                this.List.ExeSql(cmdText);
            }
            else
            {
                // Any other result writes '' to JieshuSj. Page_Load treats a stored value that
                // reads back as 1900/1/1 0:00:00 as unfinished.
                cmdText = "Update qp_crm_TouSu   Set KhId='" + this.List.GetFormatStr(this.KhId.Text) + "',Zhuti='" + this.List.GetFormatStr(this.Zhuti.Text) + "',Jiedai='" + this.List.GetFormatStr(this.Jiedai.Text) + "',Fenlei='" + this.Fenlei.SelectedValue + "',Miaoshu='" + this.List.GetFormatStr(this.Miaoshu.Text) + "',Shijian='" + this.List.GetFormatStr(this.Shijian.Text) + "',Toushuren='" + this.List.GetFormatStr(this.Toushuren.Text) + "',Chengdu='" + this.Chengdu.SelectedValue + "',Guocheng='" + this.List.GetFormatStr(this.Guocheng.Text) + "',Jieguo='" + this.Jieguo.SelectedValue + "',JieshuSj='',Fankui='" + this.List.GetFormatStr(this.Fankui.Text) + "',Huifang='" + this.List.GetFormatStr(this.Huifang.Text) + "',Beizhu='" + this.List.GetFormatStr(this.Beizhu.Text) + "'  where id='" + int.Parse(base.Request.QueryString["id"]) + "'";
                this.List.ExeSql(cmdText);
            }
            // The log uses the subject as submitted, not the value stored before the edit.
            this.List.InsertLog("修改投诉处理[" + this.Zhuti.Text + "]", "投诉处理");
            base.Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

        public void BindAttribute()
        {
            this.KhName.Attributes.Add("readonly", "readonly");
            this.Shijian.Attributes.Add("readonly", "readonly");
            this.Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        /// <summary>
        /// Must run before the record is copied into the form, so that the stored Fenlei value
        /// exists as a list item when it is selected.
        /// </summary>
        public void BindDroList()
        {
            string cmdText = "select * from qp_crm_DataFile where type=21 and ifdel=0";
            this.list.Bind_DropDownList_kong(this.Fenlei, cmdText, "id", "Name");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.list = new BindDrowDownList(this.List);
            if (base.Session["username"] == null)
            {
                base.Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                base.Response.End();
            }
            else if (!base.IsPostBack)
            {
                this.BindDroList();
                this.BindAttribute();
                string cmdText = "select * from qp_crm_TouSu where id='" + this.List.GetFormatStr(this.Request.QueryString["id"]) + "'";
                SqlDataReader reader = this.List.GetList(cmdText);
                if ((reader != null) && reader.Read())
                {
                    this.KhName.Text = this.List.TypeCode("qp_crm_Customer", reader["KhId"].ToString());
                    this.KhId.Text = reader["KhId"].ToString();
                    this.Zhuti.Text = reader["Zhuti"].ToString();
                    this.Jiedai.Text = reader["Jiedai"].ToString();
                    // Setting SelectedValue on a bound list throws if the stored value is not
                    // among the items. The same holds for Chengdu and Jieguo.
                    this.Fenlei.SelectedValue = reader["Fenlei"].ToString();
                    this.Miaoshu.Text = reader["Miaoshu"].ToString();
                    this.Miaoshu.Text = reader["Miaoshu"].ToString();
                    this.Toushuren.Text = reader["Toushuren"].ToString();
                    this.Chengdu.SelectedValue = reader["Chengdu"].ToString();
                    this.Guocheng.Text = reader["Guocheng"].ToString();
                    this.Jieguo.SelectedValue = reader["Jieguo"].ToString();
                    this.Fankui.Text = reader["Fankui"].ToString();
                    this.Huifang.Text = reader["Huifang"].ToString();
                    this.Beizhu.Text = reader["Beizhu"].ToString();
                    this.Shijian.Text = reader["Shijian"].ToString();
                    // The comparison is against the exact text 1900/1/1 0:00:00. It therefore
                    // relies on the server culture formatting dates that way; under another
                    // format, the sentinel would be parsed as a real finish time.
                    this.JieshuSj.Text = reader["JieshuSj"].ToString().Replace("1900/1/1 0:00:00", "未完成");
                    if (reader["JieshuSj"].ToString() != "1900/1/1 0:00:00")
                    {
                        // The elapsed time is JieshuSj minus Shijian in seconds. For example, 9:00
                        // to 11:30 on the same day gives 9000 seconds, which is passed to
                        // ShowDateTime for display.
                        TimeSpan span = DateTime.Parse(reader["JieshuSj"].ToString()) - DateTime.Parse(reader["Shijian"].ToString());
                        this.Yongshi.Text = this.List.ShowDateTime(span.TotalSeconds);
                    }
                    else
                    {
                        this.Yongshi.Text = "未完成";
                    }
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
