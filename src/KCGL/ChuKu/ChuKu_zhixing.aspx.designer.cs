namespace mivetia.KCGL.ChuKu
{
    public partial class ChuKu_zhixing
    {
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label Username;
        protected global::System.Web.UI.WebControls.Label Biaoti;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label CkId;
        protected global::System.Web.UI.WebControls.Label HtDdName;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.TextBox Kufangmc;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
