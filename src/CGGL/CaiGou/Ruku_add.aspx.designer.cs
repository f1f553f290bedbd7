namespace mivetia.CGGL.CaiGou
{
    public partial class Ruku_add
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label CgName;
        protected System.Web.UI.WebControls.TextBox Biaoti;
        protected System.Web.UI.WebControls.DropDownList CkId;
        protected System.Web.UI.WebControls.TextBox Riqi;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.TextBox CgId;
    }
}
