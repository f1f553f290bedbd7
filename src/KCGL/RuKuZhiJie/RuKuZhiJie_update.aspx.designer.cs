namespace mivetia.KCGL.RuKuZhiJie
{
    public partial class RuKuZhiJie_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Biaoti;
        protected global::System.Web.UI.WebControls.DropDownList Leixing;
        protected global::System.Web.UI.WebControls.DropDownList CkId;
        protected global::System.Web.UI.WebControls.TextBox Riqi;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
