namespace mivetia.HTDD.Jiankong
{
    public partial class HuiKuanJL_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label HtDdName;
        protected global::System.Web.UI.WebControls.Label HuikuanRq;
        protected global::System.Web.UI.WebControls.Label Qici;
        protected global::System.Web.UI.WebControls.Label Jine;
        protected global::System.Web.UI.WebControls.Label WbBeizhu;
        protected global::System.Web.UI.WebControls.Label Fapiao;
        protected global::System.Web.UI.WebControls.Label Fangshi;
        protected global::System.Web.UI.WebControls.Label Fenlei;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.TextBox HtDd;
    }
}
