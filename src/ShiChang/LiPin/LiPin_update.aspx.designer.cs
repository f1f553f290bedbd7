namespace mivetia.ShiChang.LiPin
{
    public partial class LiPin_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Mingcheng;
        protected global::System.Web.UI.WebControls.TextBox DanJia;
        protected global::System.Web.UI.WebControls.TextBox ShuLiang;
        protected global::System.Web.UI.WebControls.TextBox Zongjia;
        protected global::System.Web.UI.WebControls.TextBox Kucun;
        protected global::System.Web.UI.WebControls.TextBox Miaoshu;
        protected global::System.Web.UI.WebControls.TextBox ChangShang;
        protected global::System.Web.UI.WebControls.TextBox JieQiaRen;
        protected global::System.Web.UI.WebControls.TextBox LianXi;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
