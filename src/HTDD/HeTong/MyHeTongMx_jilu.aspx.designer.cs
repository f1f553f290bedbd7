namespace mivetia.HTDD.HeTong
{
    public partial class MyHeTongMx_jilu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label HtDdName;
        protected global::System.Web.UI.WebControls.Label CpName;
        protected global::System.Web.UI.WebControls.TextBox ShijianJh;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
        protected global::System.Web.UI.WebControls.TextBox Jieshouren;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox HtDd;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
