namespace mivetia.PublicPage
{
    public partial class KeFu_show
    {
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label Fenlei;
        protected global::System.Web.UI.WebControls.Label Fangshi;
        protected global::System.Web.UI.WebControls.Label KaishiSj;
        protected global::System.Web.UI.WebControls.Label JieshuSj;
        protected global::System.Web.UI.WebControls.Label LianXiRen;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label Zhixingren;
        protected global::System.Web.UI.WebControls.Label Fuwu;
        protected global::System.Web.UI.WebControls.Label Fankui;
        protected global::System.Web.UI.WebControls.Label Beizhu;
    }
}
