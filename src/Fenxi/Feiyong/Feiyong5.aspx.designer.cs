namespace mivetia.Fenxi.Feiyong
{
    public partial class Feiyong5
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
