namespace mivetia.PublicPage
{
    public partial class GuanHuai_update
    {
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Lxr;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox Neirong;
        protected global::System.Web.UI.WebControls.TextBox Zhixingren;
        protected global::System.Web.UI.WebControls.DropDownList Leixing;
        protected global::System.Web.UI.WebControls.TextBox Fankui;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.DropDownList normalcontent;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
