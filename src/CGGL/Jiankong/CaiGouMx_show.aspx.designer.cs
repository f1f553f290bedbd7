namespace mivetia.CGGL.Jiankong
{
    public partial class CaiGouMx_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label CgName;
        protected global::System.Web.UI.WebControls.Label CpName;
        protected global::System.Web.UI.WebControls.Label ShijianJh;
        protected global::System.Web.UI.WebControls.Label JfJL;
        protected global::System.Web.UI.WebControls.Label Danjia;
        protected global::System.Web.UI.WebControls.Label Shuliang;
        protected global::System.Web.UI.WebControls.Label Zhekou;
        protected global::System.Web.UI.WebControls.Label Zongjia;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.TextBox CgId;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
