namespace mivetia.CGGL.FuKuanJL
{
    public partial class FuKuanJL_show
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label CgName;
        protected System.Web.UI.WebControls.Label HuikuanRq;
        protected System.Web.UI.WebControls.Label Qici;
        protected System.Web.UI.WebControls.Label Jine;
        protected System.Web.UI.WebControls.Label WbBeizhu;
        protected System.Web.UI.WebControls.Label Fapiao;
        protected System.Web.UI.WebControls.Label Fangshi;
        protected System.Web.UI.WebControls.Label Fenlei;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox CgId;
    }
}
