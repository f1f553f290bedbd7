namespace mivetia.SystemManage
{
    public partial class Bumen_left
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label UnitTree;
    }
}
