namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouMx_add
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label CgName;
        protected System.Web.UI.WebControls.TextBox CpName;
        protected System.Web.UI.WebControls.TextBox ShijianJh;
        protected System.Web.UI.WebControls.RadioButtonList JfJL;
        protected System.Web.UI.WebControls.TextBox Danjia;
        protected System.Web.UI.WebControls.TextBox Shuliang;
        protected System.Web.UI.WebControls.TextBox Zhekou;
        protected System.Web.UI.WebControls.TextBox Zongjia;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox CgId;
        protected System.Web.UI.WebControls.TextBox CpId;
    }
}
