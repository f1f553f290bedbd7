namespace mivetia.KHGZ.RenWu
{
    public partial class RenWu_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Lxr;
        protected global::System.Web.UI.WebControls.Label Leixing;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label CyName;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label Miaoshu;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox CyUser;
    }
}
