namespace mivetia.SystemManage.Didianyi
{
    public partial class WebFile
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
