namespace mivetia.Fenxi.Hetong
{
    public partial class Hetong15
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
