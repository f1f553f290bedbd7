namespace mivetia.Fenxi.Gengzong
{
    public partial class JiihuiQdList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
