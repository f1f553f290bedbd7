namespace mivetia.PublicPage
{
    public partial class Dingdan_show1
    {
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.TextBox GysId;
        protected global::System.Web.UI.WebControls.Label GysName;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label Danhao;
        protected global::System.Web.UI.WebControls.Label Jine;
        protected global::System.Web.UI.WebControls.Label Fenlei;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label QianYueKH;
        protected global::System.Web.UI.WebControls.Label QianYueWF;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.Label fujian;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.GridView GridView3;
        protected global::System.Web.UI.WebControls.GridView GridView4;
        protected global::System.Web.UI.WebControls.GridView GridView5;
        protected global::System.Web.UI.WebControls.GridView GridView6;
    }
}
