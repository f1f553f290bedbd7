namespace mivetia.SystemManage
{
    public partial class PostName_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Name;
        protected global::System.Web.UI.WebControls.Label remark;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
