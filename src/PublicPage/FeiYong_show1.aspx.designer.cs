namespace mivetia.PublicPage
{
    public partial class FeiYong_show1
    {
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.Label jine;
        protected global::System.Web.UI.WebControls.Label Piaoshu;
        protected global::System.Web.UI.WebControls.Label Leibie;
        protected global::System.Web.UI.WebControls.Label Yongtu;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label SpRealname;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
    }
}
