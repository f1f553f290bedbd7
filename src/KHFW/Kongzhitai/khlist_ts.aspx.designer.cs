namespace mivetia.KHFW.Kongzhitai
{
    public partial class khlist_ts
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Jiedai;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.TextBox Miaoshu;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox Toushuren;
        protected global::System.Web.UI.WebControls.RadioButtonList Chengdu;
        protected global::System.Web.UI.WebControls.TextBox Guocheng;
        protected global::System.Web.UI.WebControls.RadioButtonList Jieguo;
        protected global::System.Web.UI.WebControls.TextBox Fankui;
        protected global::System.Web.UI.WebControls.TextBox Huifang;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox KhId;
    }
}
