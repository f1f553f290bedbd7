namespace mivetia.HTDD.Chuku {
    
    
    public partial class ChuKuMx_update {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox ShuLiang;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
