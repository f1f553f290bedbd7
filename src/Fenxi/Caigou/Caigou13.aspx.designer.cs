namespace mivetia.Fenxi.Caigou
{
    public partial class Caigou13
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
