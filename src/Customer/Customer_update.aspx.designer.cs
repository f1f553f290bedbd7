namespace mivetia.Customer
{
    public partial class Customer_update
    {
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::System.Web.UI.WebControls.TextBox ZhuJiJc;
        protected global::System.Web.UI.WebControls.RadioButtonList JiaZhiPg;
        protected global::System.Web.UI.WebControls.RadioButtonList XinYongDj;
        protected global::System.Web.UI.WebControls.DropDownList ZhongLei;
        protected global::System.Web.UI.WebControls.DropDownList HangYe;
        protected global::System.Web.UI.WebControls.DropDownList DengJi;
        protected global::System.Web.UI.WebControls.DropDownList LaiYuan;
        protected global::System.Web.UI.WebControls.TextBox JianJie;
        protected global::System.Web.UI.WebControls.TextBox Dianhua;
        protected global::System.Web.UI.WebControls.TextBox Shengfen;
        protected global::System.Web.UI.WebControls.TextBox Chuanzheng;
        protected global::System.Web.UI.WebControls.TextBox Chengshi;
        protected global::System.Web.UI.WebControls.TextBox YouBian;
        protected global::System.Web.UI.WebControls.TextBox Dizhi;
        protected global::System.Web.UI.WebControls.TextBox Remark;
        protected global::System.Web.UI.WebControls.TextBox SharingUserZd;
        protected global::System.Web.UI.WebControls.TextBox SharingUserKx;
        protected global::System.Web.UI.WebControls.TextBox Text2x;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton3;
        protected global::System.Web.UI.WebControls.DropDownList JieDuan;
        protected global::System.Web.UI.WebControls.DropDownList DropNianling;
        protected global::System.Web.UI.WebControls.TextBox TextZixun;
        protected global::System.Web.UI.WebControls.RadioButton RadioCF1;
        protected global::System.Web.UI.WebControls.RadioButton RadioCF2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton6;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton4;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton5;
        protected global::System.Web.UI.WebControls.DropDownList DropBingzl;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button12;
        protected global::System.Web.UI.WebControls.DropDownList Sharing;
        protected global::System.Web.UI.WebControls.TextBox SharingNameZd;
        protected global::System.Web.UI.WebControls.TextBox SharingNameKx;
        protected global::System.Web.UI.WebControls.TextBox Texttingfu;
        protected global::System.Web.UI.WebControls.TextBox Texthuaiyun;
        protected global::System.Web.UI.WebControls.TextBox TextGongzuo;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile uploadFile;
        protected global::System.Web.UI.WebControls.DropDownList fjlb;
        protected global::System.Web.UI.WebControls.DropDownList DropQuyu;
    }
}
