namespace mivetia.Fenxi.Shouhou {
    
    
    public partial class Shouhou5 {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SortText;
    }
}
