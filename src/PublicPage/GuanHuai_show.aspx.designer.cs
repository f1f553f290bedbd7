namespace mivetia.PublicPage
{
    public partial class GuanHuai_show
    {
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.Label Lxr;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label Neirong;
        protected global::System.Web.UI.WebControls.Label Zhixingren;
        protected global::System.Web.UI.WebControls.Label Leixing;
        protected global::System.Web.UI.WebControls.Label Fankui;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label SetTimes;
    }
}
