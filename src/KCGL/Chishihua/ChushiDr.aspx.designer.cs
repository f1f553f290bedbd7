namespace mivetia.KCGL.Chishihua
{
    public partial class ChushiDr
    {
        protected global::System.Web.UI.WebControls.Label CkName;
        protected global::System.Web.UI.WebControls.TextBox Changping;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox ChangpingId;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
    }
}
