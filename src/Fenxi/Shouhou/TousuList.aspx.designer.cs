namespace mivetia.Fenxi.Shouhou
{
    public partial class TousuList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.LinkButton btnFirst;
        protected global::System.Web.UI.WebControls.LinkButton btnPrev;
        protected global::System.Web.UI.WebControls.LinkButton btnNext;
        protected global::System.Web.UI.WebControls.LinkButton btnLast;
        protected global::System.Web.UI.WebControls.TextBox GoPage;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label CountsLabel;
        protected global::System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected global::System.Web.UI.WebControls.Label AllPageLabel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SortText;
    }
}
