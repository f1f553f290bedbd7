namespace mivetia.Fenxi.Shichang {
    
    
    public partial class Shichang1 {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
