namespace mivetia.KCGL.RuKu
{
    public partial class RuKu_lsz
    {
        protected global::System.Web.UI.WebControls.Label Biaoti;
        protected global::System.Web.UI.WebControls.Label CgName;
        protected global::System.Web.UI.WebControls.TextBox CgId;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label CkId;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
