namespace mivetia.PublicPage
{
    public partial class CaiGouST_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label GysName;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox Danhao;
        protected global::System.Web.UI.WebControls.TextBox Jine;
        protected global::System.Web.UI.WebControls.DropDownList Fenlei;
        protected global::System.Web.UI.WebControls.TextBox Riqi;
        protected global::System.Web.UI.WebControls.RadioButtonList Zhuangtai;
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
        protected global::System.Web.UI.WebControls.TextBox GysId;
        protected global::System.Web.UI.WebControls.TextBox Number;
    }
}
