namespace mivetia.CGGL.FuKuanJH {
    
    
    public partial class FuKuanJH_add {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox CgName;
        protected global::System.Web.UI.WebControls.TextBox HuikuanRq;
        protected global::System.Web.UI.WebControls.DropDownList Qici;
        protected global::System.Web.UI.WebControls.TextBox Jine;
        protected global::System.Web.UI.WebControls.TextBox WbBeizhu;
        protected global::System.Web.UI.WebControls.RadioButtonList Huikuan;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox CgId;
    }
}
