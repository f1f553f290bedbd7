namespace mivetia.CGGL.Jiankong
{
    public partial class RuKu_show
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Biaoti;
        protected System.Web.UI.WebControls.Label CgName;
        protected System.Web.UI.WebControls.Label CkId;
        protected System.Web.UI.WebControls.Label Riqi;
        protected System.Web.UI.WebControls.Label Zhuangtai;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.TextBox CgId;
    }
}
