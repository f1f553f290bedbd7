namespace mivetia.CGGL.RuKu
{
    public partial class RuKuMx_add
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox CpName;
        protected System.Web.UI.WebControls.TextBox ShuLiang;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox CpId;
    }
}
