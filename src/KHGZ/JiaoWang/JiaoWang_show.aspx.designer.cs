namespace mivetia.KHGZ.JiaoWang
{
    public partial class JiaoWang_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label Leixing;
        protected global::System.Web.UI.WebControls.Label Lxr;
        protected global::System.Web.UI.WebControls.Label Miaoshu;
        protected global::System.Web.UI.WebControls.Label CyName;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox CyUser;
    }
}
