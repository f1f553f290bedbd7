namespace mivetia.Customer
{
    public partial class BaoGao_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Titles;
        protected global::System.Web.UI.WebControls.DropDownList LeiBie;
        protected global::System.Web.UI.WebControls.TextBox NowTimes;
        protected global::System.Web.UI.WebControls.TextBox Content;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
