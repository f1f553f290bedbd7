namespace mivetia.CGGL.CaiGouMx {
    
    
    public partial class CaiGouMx_add {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox CgName;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox ShijianJh;
        protected global::System.Web.UI.WebControls.RadioButtonList JfJL;
        protected global::System.Web.UI.WebControls.TextBox Danjia;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
        protected global::System.Web.UI.WebControls.TextBox Zhekou;
        protected global::System.Web.UI.WebControls.TextBox Zongjia;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox CgId;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
