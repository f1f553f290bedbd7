namespace mivetia.KHGZ.Jiankong
{
    public partial class RenWu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList years;
        protected global::System.Web.UI.WebControls.DropDownList months;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Calendar Calendar1;
    }
}
