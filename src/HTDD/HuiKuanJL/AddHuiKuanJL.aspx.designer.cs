namespace mivetia.HTDD.HuiKuanJL
{
    public partial class AddHuiKuanJL
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox HtDdName;
        protected global::System.Web.UI.WebControls.TextBox HuikuanRq;
        protected global::System.Web.UI.WebControls.DropDownList Qici;
        protected global::System.Web.UI.WebControls.TextBox Jine;
        protected global::System.Web.UI.WebControls.TextBox WbBeizhu;
        protected global::System.Web.UI.WebControls.RadioButtonList Fapiao;
        protected global::System.Web.UI.WebControls.DropDownList Fangshi;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox HtDd;
    }
}
