namespace mivetia.KHGZ.Jiankong
{
    public partial class WebHuifangjilu
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label CountsLabel;
        protected global::System.Web.UI.WebControls.Label AllPageLabel;
        protected global::System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected global::System.Web.UI.WebControls.LinkButton btnFirst;
        protected global::System.Web.UI.WebControls.LinkButton btnPrev;
        protected global::System.Web.UI.WebControls.LinkButton btnNext;
        protected global::System.Web.UI.WebControls.LinkButton btnLast;
        protected global::System.Web.UI.WebControls.DropDownList DropRenyuan;
        protected global::System.Web.UI.WebControls.DropDownList DropLeixing;
        protected global::System.Web.UI.WebControls.TextBox Datekaishi;
        protected global::System.Web.UI.WebControls.TextBox Datejieshu;
        protected global::System.Web.UI.WebControls.TextBox GoPage;
    }
}
