namespace mivetia.PublicPage
{
    public partial class GongYinShangMx_update
    {
        protected global::System.Web.UI.WebControls.TextBox ZhuJi;
        protected global::System.Web.UI.WebControls.TextBox Mingcheng;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.DropDownList Dengji;
        protected global::System.Web.UI.WebControls.TextBox JianJie;
        protected global::System.Web.UI.WebControls.TextBox GuoJia;
        protected global::System.Web.UI.WebControls.TextBox Dianhua;
        protected global::System.Web.UI.WebControls.TextBox Shengfen;
        protected global::System.Web.UI.WebControls.TextBox Chuanzheng;
        protected global::System.Web.UI.WebControls.TextBox Chengshi;
        protected global::System.Web.UI.WebControls.TextBox Wangzhi;
        protected global::System.Web.UI.WebControls.TextBox YouBian;
        protected global::System.Web.UI.WebControls.TextBox Dizhi;
        protected global::System.Web.UI.WebControls.TextBox Remark;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
