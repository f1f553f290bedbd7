namespace mivetia.PublicPage
{
    public partial class GongYinShangMx
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.Label Mingcheng;
        protected global::System.Web.UI.WebControls.Label ZhuJi;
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
        protected global::System.Web.UI.WebControls.Label Yfh;
        protected global::System.Web.UI.WebControls.Label Ykp;
        protected global::System.Web.UI.WebControls.LinkButton AddLxr;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
        protected global::System.Web.UI.WebControls.LinkButton AddHtxx;
        protected global::System.Web.UI.WebControls.GridView GridView8;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Number;
    }
}
