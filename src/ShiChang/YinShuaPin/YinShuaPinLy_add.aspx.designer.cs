namespace mivetia.ShiChang.YinShuaPin
{
    public partial class YinShuaPinLy_add
    {
        protected global::System.Web.UI.WebControls.DropDownList normalcontent;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.DropDownList YinShuaID;
        protected global::System.Web.UI.WebControls.TextBox Shuliang;
        protected global::System.Web.UI.WebControls.TextBox LingYong;
        protected global::System.Web.UI.WebControls.TextBox Yongyu;
    }
}
