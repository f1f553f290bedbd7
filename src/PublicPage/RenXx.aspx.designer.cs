namespace mivetia.PublicPage
{
    public partial class RenXx
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label Zshuliang;
        protected global::System.Web.UI.WebControls.Label Zzengpin;
        protected global::System.Web.UI.WebControls.Label Zjine;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
    }
}
