namespace mivetia.KHGZ.RenWu
{
    public partial class RenWu_add
    {
        protected global::System.Web.UI.WebControls.TextBox CyUser;
        protected global::System.Web.UI.WebControls.TextBox CyName;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox KhName;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Lxr;
        protected global::System.Web.UI.WebControls.RadioButtonList Zhuangtai;
        protected global::System.Web.UI.WebControls.DropDownList Leixing;
        protected global::System.Web.UI.WebControls.TextBox Miaoshu;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
    }
}
