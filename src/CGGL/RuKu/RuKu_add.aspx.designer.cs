namespace mivetia.CGGL.RuKu {
    
    
    public partial class RuKu_add {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Biaoti;
        protected global::System.Web.UI.WebControls.TextBox CgName;
        protected global::System.Web.UI.WebControls.DropDownList CkId;
        protected global::System.Web.UI.WebControls.TextBox Riqi;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox CgId;
    }
}
