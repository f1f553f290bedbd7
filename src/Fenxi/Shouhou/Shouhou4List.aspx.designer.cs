namespace mivetia.Fenxi.Shouhou
{
    public partial class Shouhou4List
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
