namespace mivetia.OpenWindows
{
    public partial class OpenChangPinLeft
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TreeView ListTreeView;
    }
}
