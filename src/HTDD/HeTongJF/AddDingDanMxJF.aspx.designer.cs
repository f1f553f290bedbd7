namespace mivetia.HTDD.HeTongJF
{
    public partial class AddDingDanMxJF
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox HtDdName;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox ShijianJh;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
        protected global::System.Web.UI.WebControls.TextBox Jieshouren;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox HtDd;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
