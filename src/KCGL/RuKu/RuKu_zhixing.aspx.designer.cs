namespace mivetia.KCGL.RuKu
{
    public partial class RuKu_zhixing
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Biaoti;
        protected global::System.Web.UI.WebControls.Label CgName;
        protected global::System.Web.UI.WebControls.TextBox CgId;
        protected global::System.Web.UI.WebControls.Label CkId;
        protected global::System.Web.UI.WebControls.Label Riqi;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button4;
    }
}
