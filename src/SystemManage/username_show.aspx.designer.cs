namespace mivetia.SystemManage
{
    public partial class username_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label Username;
        protected global::System.Web.UI.WebControls.Label BuMenId;
        protected global::System.Web.UI.WebControls.Label JueseId;
        protected global::System.Web.UI.WebControls.Label Zhiweiid;
        protected global::System.Web.UI.WebControls.Label Email;
        protected global::System.Web.UI.WebControls.Label ShouJi;
        protected global::System.Web.UI.WebControls.Label Sex;
        protected global::System.Web.UI.WebControls.Label Iflogin;
        protected global::System.Web.UI.WebControls.Label Remark;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
