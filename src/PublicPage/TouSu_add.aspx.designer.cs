namespace mivetia.PublicPage
{
    public partial class TouSu_add
    {
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox Jiedai;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.TextBox Miaoshu;
        protected global::System.Web.UI.WebControls.TextBox Toushuren;
        protected global::System.Web.UI.WebControls.RadioButtonList Chengdu;
        protected global::System.Web.UI.WebControls.TextBox Guocheng;
        protected global::System.Web.UI.WebControls.RadioButtonList Jieguo;
        protected global::System.Web.UI.WebControls.TextBox Fankui;
        protected global::System.Web.UI.WebControls.TextBox Huifang;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
    }
}
