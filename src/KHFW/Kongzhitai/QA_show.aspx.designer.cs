namespace mivetia.KHFW.Kongzhitai
{
    public partial class QA_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Wenti;
        protected global::System.Web.UI.WebControls.Label Content;
        protected global::System.Web.UI.WebControls.Label Neirong;
        protected global::System.Web.UI.WebControls.Label Feilei;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label Dianjilv;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.TextBox Number;
    }
}
