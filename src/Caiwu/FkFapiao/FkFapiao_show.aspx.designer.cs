namespace mivetia.Caiwu.FkFapiao
{
    public partial class FkFapiao_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label CgName;
        protected global::System.Web.UI.WebControls.Label Neirong;
        protected global::System.Web.UI.WebControls.Label Leixing;
        protected global::System.Web.UI.WebControls.Label Jine;
        protected global::System.Web.UI.WebControls.Label Haoma;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label Qici;
        protected global::System.Web.UI.WebControls.Label JingShouren;
        protected global::System.Web.UI.WebControls.Label Huikuan;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.TextBox CgId;
    }
}
