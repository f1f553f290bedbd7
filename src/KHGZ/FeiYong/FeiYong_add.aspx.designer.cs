namespace mivetia.KHGZ.FeiYong
{
    public partial class FeiYong_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox jine;
        protected global::System.Web.UI.WebControls.TextBox Piaoshu;
        protected global::System.Web.UI.WebControls.DropDownList Leibie;
        protected global::System.Web.UI.WebControls.TextBox Yongtu;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
