namespace mivetia.OpenWindows
{
    public partial class OpenChangPin
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox requeststr;
    }
}
