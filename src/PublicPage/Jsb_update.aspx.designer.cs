namespace mivetia.PublicPage
{
    public partial class Jsb_update
    {
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox Neirong;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
