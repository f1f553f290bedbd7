namespace mivetia.CGGL.CaiGou
{
    public partial class RuKu_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label CgName;
        protected global::System.Web.UI.WebControls.TextBox Biaoti;
        protected global::System.Web.UI.WebControls.DropDownList CkId;
        protected global::System.Web.UI.WebControls.TextBox Riqi;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox CgId;
    }
}
