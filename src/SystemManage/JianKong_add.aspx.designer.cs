namespace mivetia.SystemManage
{
    public partial class JianKong_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox ZgRealname;
        protected global::System.Web.UI.WebControls.TextBox RyRealname;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox ZgUsername;
        protected global::System.Web.UI.WebControls.TextBox RyUsername;
    }
}
