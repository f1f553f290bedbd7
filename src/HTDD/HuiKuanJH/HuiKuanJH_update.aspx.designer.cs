namespace mivetia.HTDD.HuiKuanJH
{
    public partial class HuiKuanJH_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox HtDdName;
        protected global::System.Web.UI.WebControls.TextBox HuikuanRq;
        protected global::System.Web.UI.WebControls.DropDownList Qici;
        protected global::System.Web.UI.WebControls.TextBox Jine;
        protected global::System.Web.UI.WebControls.TextBox WbBeizhu;
        protected global::System.Web.UI.WebControls.RadioButtonList Huikuan;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox HtDd;
    }
}
