namespace mivetia.Fenxi.Shouhou
{
    public partial class Shouhou9
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
