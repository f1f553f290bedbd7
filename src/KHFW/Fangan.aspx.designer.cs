namespace mivetia.KHFW
{
    public partial class Fangan
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.CheckBoxList Content;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
