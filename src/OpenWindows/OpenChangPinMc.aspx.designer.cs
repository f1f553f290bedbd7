namespace mivetia.OpenWindows
{
    public partial class OpenChangPinMc
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Mingcheng;
        protected System.Web.UI.WebControls.Label typename;
        protected System.Web.UI.WebControls.Label Guige;
        protected System.Web.UI.WebControls.Label BianHao;
        protected System.Web.UI.WebControls.Label ZhuangTai;
        protected System.Web.UI.WebControls.Label Xinghao;
        protected System.Web.UI.WebControls.Label Danwei;
        protected System.Web.UI.WebControls.Image TuPian;
        protected System.Web.UI.WebControls.Label KuCun;
        protected System.Web.UI.WebControls.TextBox Name;
        protected System.Web.UI.WebControls.TextBox gncdid;
    }
}
