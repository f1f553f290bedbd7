namespace mivetia.HTDD.HeTong
{
    public partial class MyHeTongMx_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label HtDdName;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox ShijianJh;
        protected global::System.Web.UI.WebControls.RadioButtonList JfJL;
        protected global::System.Web.UI.WebControls.TextBox Danjia;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
        protected global::System.Web.UI.WebControls.TextBox Zhekou;
        protected global::System.Web.UI.WebControls.TextBox Zongjia;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox CpId;
        protected global::System.Web.UI.WebControls.TextBox CpIdS;
    }
}
