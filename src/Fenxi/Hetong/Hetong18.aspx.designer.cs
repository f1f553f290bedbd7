namespace mivetia.Fenxi.Hetong
{
    public partial class Hetong18
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList SYear;
        protected global::System.Web.UI.WebControls.DropDownList SMonth;
        protected global::System.Web.UI.WebControls.DropDownList EYear;
        protected global::System.Web.UI.WebControls.DropDownList EMonth;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
