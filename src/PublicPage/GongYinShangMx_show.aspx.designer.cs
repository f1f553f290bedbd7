namespace mivetia.PublicPage
{
    public partial class GongYinShangMx_show
    {
        protected global::System.Web.UI.WebControls.Label ZhuJi;
        protected global::System.Web.UI.WebControls.Label Mingcheng;
        protected global::System.Web.UI.WebControls.Label Fenlei;
        protected global::System.Web.UI.WebControls.Label Dengji;
        protected global::System.Web.UI.WebControls.Label JianJie;
        protected global::System.Web.UI.WebControls.Label GuoJia;
        protected global::System.Web.UI.WebControls.Label Dianhua;
        protected global::System.Web.UI.WebControls.Label Shengfen;
        protected global::System.Web.UI.WebControls.Label Chuanzheng;
        protected global::System.Web.UI.WebControls.Label Chengshi;
        protected global::System.Web.UI.WebControls.Label Wangzhi;
        protected global::System.Web.UI.WebControls.Label YouBian;
        protected global::System.Web.UI.WebControls.Label Dizhi;
        protected global::System.Web.UI.WebControls.Label Remark;
        protected global::System.Web.UI.WebControls.Label Htje;
        protected global::System.Web.UI.WebControls.Label Hkjh;
        protected global::System.Web.UI.WebControls.Label Yhk;
        protected global::System.Web.UI.WebControls.Label Ykp;
        protected global::System.Web.UI.WebControls.Label Yfh;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView8;
    }
}
