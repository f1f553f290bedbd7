namespace mivetia.HTDD.HeTong
{
    public partial class MyHeTong_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList KhId;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox Hetonghao;
        protected global::System.Web.UI.WebControls.TextBox Zengpings;
        protected global::System.Web.UI.WebControls.DropDownList Fangshi;
        protected global::System.Web.UI.WebControls.TextBox Jine;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.RadioButtonList Zhuangtai;
        protected global::System.Web.UI.WebControls.TextBox KaishiRi;
        protected global::System.Web.UI.WebControls.TextBox JieshuRi;
        protected global::System.Web.UI.WebControls.TextBox QyShijian;
        protected global::System.Web.UI.WebControls.DropDownList DropDidian;
        protected global::System.Web.UI.WebControls.TextBox QianYueKH;
        protected global::System.Web.UI.WebControls.TextBox QianYueWF;
        protected global::System.Web.UI.WebControls.DropDownList normalcontent;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.DropDownList fjlb;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile uploadFile;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Button Button12;
        protected global::System.Web.UI.WebControls.Button Button6;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox Number;
    }
}
