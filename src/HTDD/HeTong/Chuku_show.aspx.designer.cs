namespace mivetia.HTDD.HeTong
{
    public partial class Chuku_show
    {
        protected global::System.Web.UI.WebControls.Label Biaoti;
        protected global::System.Web.UI.WebControls.Label HtDdName;
        protected global::System.Web.UI.WebControls.TextBox HtDd;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label CkId;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
