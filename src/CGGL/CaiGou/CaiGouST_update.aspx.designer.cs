namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouST_update
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox GysName;
        protected System.Web.UI.WebControls.TextBox Zhuti;
        protected System.Web.UI.WebControls.TextBox Danhao;
        protected System.Web.UI.WebControls.TextBox Jine;
        protected System.Web.UI.WebControls.DropDownList Fenlei;
        protected System.Web.UI.WebControls.TextBox Riqi;
        protected System.Web.UI.WebControls.RadioButtonList Zhuangtai;
        protected System.Web.UI.WebControls.TextBox QianYueKH;
        protected System.Web.UI.WebControls.TextBox QianYueWF;
        protected System.Web.UI.WebControls.DropDownList normalcontent;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.DropDownList fjlb;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.HtmlControls.HtmlInputFile uploadFile;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.Button Button12;
        protected System.Web.UI.WebControls.Button Button6;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox GysId;
        protected System.Web.UI.WebControls.TextBox Number;
    }
}
