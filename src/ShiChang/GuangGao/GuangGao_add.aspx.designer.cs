namespace mivetia.ShiChang.GuangGao
{
    public partial class GuangGao_add
    {
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox Meiti;
        protected global::System.Web.UI.WebControls.DropDownList LeiXing;
        protected global::System.Web.UI.WebControls.TextBox ShiJianbiao;
        protected global::System.Web.UI.WebControls.TextBox Neirong;
        protected global::System.Web.UI.WebControls.TextBox Feiyong;
        protected global::System.Web.UI.WebControls.TextBox Daili;
        protected global::System.Web.UI.WebControls.TextBox Jieqiaren;
        protected global::System.Web.UI.WebControls.TextBox Lianxi;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
    }
}
