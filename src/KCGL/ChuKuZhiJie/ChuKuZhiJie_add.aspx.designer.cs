namespace mivetia.KCGL.ChuKuZhiJie
{
    public partial class ChuKuZhiJie_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Biaoti;
        protected global::System.Web.UI.WebControls.DropDownList Leixing;
        protected global::System.Web.UI.WebControls.DropDownList CkId;
        protected global::System.Web.UI.WebControls.TextBox Riqi;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
