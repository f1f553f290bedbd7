namespace mivetia.KCGL.DiaoBo
{
    public partial class DiaoBo_zhixing
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton4;
        protected global::System.Web.UI.WebControls.TextBox CpId;
        protected global::System.Web.UI.WebControls.Label CpName;
        protected global::System.Web.UI.WebControls.Label Shuliang;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label DrCkId;
        protected global::System.Web.UI.WebControls.Label DcCkId;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label DrName;
        protected global::System.Web.UI.WebControls.Label DcName;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;
    }
}
