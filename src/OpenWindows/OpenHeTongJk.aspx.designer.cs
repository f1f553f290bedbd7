namespace mivetia.OpenWindows
{
    public partial class OpenHeTongJk
    {
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox requeststr;
        protected global::System.Web.UI.WebControls.TextBox KhName;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
