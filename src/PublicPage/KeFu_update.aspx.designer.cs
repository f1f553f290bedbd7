namespace mivetia.PublicPage
{
    public partial class KeFu_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.DropDownList Fangshi;
        protected global::System.Web.UI.WebControls.TextBox KaishiSj;
        protected global::System.Web.UI.WebControls.TextBox JieshuSj;
        protected global::System.Web.UI.WebControls.TextBox LianXiRen;
        protected global::System.Web.UI.WebControls.TextBox Zhixingren;
        protected global::System.Web.UI.WebControls.DropDownList normalcontent;
        protected global::System.Web.UI.WebControls.RadioButtonList Zhuangtai;
        protected global::System.Web.UI.WebControls.TextBox Fuwu;
        protected global::System.Web.UI.WebControls.TextBox Fankui;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox KhId;
    }
}
