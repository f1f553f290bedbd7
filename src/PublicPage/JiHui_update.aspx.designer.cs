namespace mivetia.PublicPage
{
    public partial class JiHui_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.DropDownList Laiyuan;
        protected global::System.Web.UI.WebControls.TextBox Tigongren;
        protected global::System.Web.UI.WebControls.TextBox Xuqiu;
        protected global::System.Web.UI.WebControls.TextBox QdRiqi;
        protected global::System.Web.UI.WebControls.TextBox Jine;
        protected global::System.Web.UI.WebControls.DropDownList Jieduan;
        protected global::System.Web.UI.WebControls.DropDownList Keneng;
        protected global::System.Web.UI.WebControls.RadioButtonList Zhuangtai;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox JieduanId;
    }
}
