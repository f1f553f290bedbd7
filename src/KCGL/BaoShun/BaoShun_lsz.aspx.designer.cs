namespace mivetia.KCGL.BaoShun
{
    public partial class BaoShun_lsz
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label CpName;
        protected global::System.Web.UI.WebControls.TextBox CpId;
        protected global::System.Web.UI.WebControls.Label CkId;
        protected global::System.Web.UI.WebControls.Label Shuliang;
        protected global::System.Web.UI.WebControls.TextBox Shuliangs;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label Beizhu;
    }
}
