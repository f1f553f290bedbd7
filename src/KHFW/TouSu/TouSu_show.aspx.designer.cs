namespace mivetia.KHFW.TouSu
{
    public partial class TouSu_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label Jiedai;
        protected global::System.Web.UI.WebControls.Label Fenlei;
        protected global::System.Web.UI.WebControls.Label Miaoshu;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label Toushuren;
        protected global::System.Web.UI.WebControls.Label Chengdu;
        protected global::System.Web.UI.WebControls.Label Guocheng;
        protected global::System.Web.UI.WebControls.Label Jieguo;
        protected global::System.Web.UI.WebControls.Label Fankui;
        protected global::System.Web.UI.WebControls.Label Huifang;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label JieshuSj;
        protected global::System.Web.UI.WebControls.Label Yongshi;
        protected global::System.Web.UI.WebControls.TextBox KhId;
    }
}
