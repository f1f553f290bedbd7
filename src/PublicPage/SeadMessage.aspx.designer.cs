namespace mivetia.PublicPage
{
    public partial class SeadMessage
    {
        protected global::System.Web.UI.WebControls.TextBox MoveTel;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox Msg;
    }
}
