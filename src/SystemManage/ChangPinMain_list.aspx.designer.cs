namespace mivetia.SystemManage
{
    public partial class ChangPinMain_list
    {
        protected global::System.Web.UI.WebControls.TextBox BianHao;
        protected global::System.Web.UI.WebControls.TextBox Mingcheng;
        protected global::System.Web.UI.WebControls.TextBox Xinghao;
        protected global::System.Web.UI.WebControls.DropDownList ZhuangTai;
        protected global::System.Web.UI.WebControls.Label Leibie;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SortText;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button5;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Button AddData;
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.LinkButton btnFirst;
        protected global::System.Web.UI.WebControls.LinkButton btnPrev;
        protected global::System.Web.UI.WebControls.LinkButton btnNext;
        protected global::System.Web.UI.WebControls.LinkButton btnLast;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label CountsLabel;
        protected global::System.Web.UI.WebControls.Label AllPageLabel;
        protected global::System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected global::System.Web.UI.WebControls.TextBox GoPage;
    }
}
