namespace mivetia.Caiwu.BaoXiao
{
    public partial class BaoXiao_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label jine;
        protected global::System.Web.UI.WebControls.Label Piaoshu;
        protected global::System.Web.UI.WebControls.Label Leibie;
        protected global::System.Web.UI.WebControls.Label Yongtu;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label Zhuangtai;
        protected global::System.Web.UI.WebControls.Label SpRealname;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.Label Username;
    }
}
