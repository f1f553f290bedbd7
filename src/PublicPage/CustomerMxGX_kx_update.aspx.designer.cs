namespace mivetia.PublicPage
{
    public partial class CustomerMxGX_kx_update
    {
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::System.Web.UI.WebControls.TextBox ZhuJiJc;
        protected global::System.Web.UI.WebControls.RadioButtonList JiaZhiPg;
        protected global::System.Web.UI.WebControls.RadioButtonList XinYongDj;
        protected global::System.Web.UI.WebControls.DropDownList ZhongLei;
        protected global::System.Web.UI.WebControls.DropDownList HangYe;
        protected global::System.Web.UI.WebControls.DropDownList DengJi;
        protected global::System.Web.UI.WebControls.DropDownList GuiMo;
        protected global::System.Web.UI.WebControls.DropDownList LaiYuan;
        protected global::System.Web.UI.WebControls.DropDownList JieDuan;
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
        protected global::System.Web.UI.WebControls.DropDownList Sharing;
        protected global::System.Web.UI.WebControls.TextBox SharingNameZd;
        protected global::System.Web.UI.WebControls.TextBox SharingUserZd;
        protected global::System.Web.UI.WebControls.TextBox SharingNameKx;
        protected global::System.Web.UI.WebControls.TextBox SharingUserKx;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button12;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile uploadFile;
        protected global::System.Web.UI.WebControls.DropDownList fjlb;
    }
}
