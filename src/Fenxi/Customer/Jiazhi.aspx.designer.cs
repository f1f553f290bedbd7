namespace mivetia.Fenxi.Customer
{
    public partial class Jiazhi
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
