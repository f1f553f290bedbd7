namespace mivetia.KCGL.RuKuZhiJie
{
    public partial class RuKuZhiJieMx_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox CpId;
        protected global::System.Web.UI.WebControls.TextBox ShuLiang;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
