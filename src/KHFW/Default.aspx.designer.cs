namespace mivetia.KHFW
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox KeHuName;
        protected global::System.Web.UI.WebControls.TextBox QAName;
    }
}
