namespace mivetia.SystemManage
{
    public partial class username_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.TextBox Realname;
        protected global::System.Web.UI.WebControls.TextBox Username;
        protected global::System.Web.UI.WebControls.DropDownList Shengfen;
        protected global::System.Web.UI.WebControls.DropDownList BuMenId;
        protected global::System.Web.UI.WebControls.DropDownList JueseId;
        protected global::System.Web.UI.WebControls.DropDownList Zhiweiid;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::System.Web.UI.WebControls.TextBox ShouJi;
        protected global::System.Web.UI.WebControls.RadioButtonList Sex;
        protected global::System.Web.UI.WebControls.RadioButtonList Iflogin;
        protected global::System.Web.UI.WebControls.TextBox Remark;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
