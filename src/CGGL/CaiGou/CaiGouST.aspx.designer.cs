namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouST
    {
        protected global::System.Web.UI.WebControls.LinkButton AddJFJH;
        protected global::System.Web.UI.WebControls.LinkButton AddJFJL;
        protected global::System.Web.UI.WebControls.LinkButton AddHKJH;
        protected global::System.Web.UI.WebControls.LinkButton AddHKJL;
        protected global::System.Web.UI.WebControls.LinkButton AddKPJL;
        protected global::System.Web.UI.WebControls.LinkButton AddCKJL;
        protected global::System.Web.UI.WebControls.Button UpdateData;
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
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.GridView GridView3;
        protected global::System.Web.UI.WebControls.GridView GridView4;
        protected global::System.Web.UI.WebControls.GridView GridView5;
        protected global::System.Web.UI.WebControls.GridView GridView6;
    }
}
