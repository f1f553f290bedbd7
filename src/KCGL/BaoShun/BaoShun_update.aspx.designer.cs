namespace mivetia.KCGL.BaoShun
{
    public partial class BaoShun_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox CpId;
        protected global::System.Web.UI.WebControls.DropDownList CkId;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
        protected global::System.Web.UI.WebControls.TextBox Shuliangs;
        protected global::System.Web.UI.WebControls.TextBox Riqi;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
