namespace mivetia.CGGL.CaiGouJF
{
    public partial class AddCaiGouMxJF
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox CgName;
        protected System.Web.UI.WebControls.TextBox CpName;
        protected System.Web.UI.WebControls.TextBox ShijianJh;
        protected System.Web.UI.WebControls.TextBox Shuliang;
        protected System.Web.UI.WebControls.TextBox Jieshouren;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox CgId;
        protected System.Web.UI.WebControls.TextBox CpId;
    }
}
