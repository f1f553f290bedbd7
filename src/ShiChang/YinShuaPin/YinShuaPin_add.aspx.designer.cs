namespace mivetia.ShiChang.YinShuaPin
{
    public partial class YinShuaPin_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Mingcheng;
        protected global::System.Web.UI.WebControls.TextBox Yinliang;
        protected global::System.Web.UI.WebControls.TextBox Zongjia;
        protected global::System.Web.UI.WebControls.TextBox Danwei;
        protected global::System.Web.UI.WebControls.TextBox Miaoshu;
        protected global::System.Web.UI.WebControls.TextBox YinShua;
        protected global::System.Web.UI.WebControls.TextBox JieQiaRen;
        protected global::System.Web.UI.WebControls.TextBox LianXi;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
