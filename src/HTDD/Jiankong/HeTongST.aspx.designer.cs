namespace mivetia.HTDD.Jiankong
{
    public partial class HeTongST
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label Hetonghao;
        protected global::System.Web.UI.WebControls.Label Fangshi;
        protected global::System.Web.UI.WebControls.Label Jine;
        protected global::System.Web.UI.WebControls.Label Fenlei;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label KaishiRi;
        protected global::System.Web.UI.WebControls.Label JieshuRi;
        protected global::System.Web.UI.WebControls.Label QyShijian;
        protected global::System.Web.UI.WebControls.Label Didian;
        protected global::System.Web.UI.WebControls.Label QianYueKH;
        protected global::System.Web.UI.WebControls.Label QianYueWF;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label fujian;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView3;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.GridView GridView4;
        protected global::System.Web.UI.WebControls.GridView GridView5;
        protected global::System.Web.UI.WebControls.GridView GridView6;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Number;
    }
}
