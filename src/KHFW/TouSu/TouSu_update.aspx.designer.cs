namespace mivetia.KHFW.TouSu
{
    public partial class TouSu_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox KhName;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox Jiedai;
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
        protected global::System.Web.UI.WebControls.Label JieshuSj;
        protected global::System.Web.UI.WebControls.Label Yongshi;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox KhId;
    }
}
