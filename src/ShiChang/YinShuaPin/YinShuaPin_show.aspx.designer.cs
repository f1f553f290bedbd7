namespace mivetia.ShiChang.YinShuaPin
{
    public partial class YinShuaPin_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Mingcheng;
        protected global::System.Web.UI.WebControls.Label Yinliang;
        protected global::System.Web.UI.WebControls.Label Kucun;
        protected global::System.Web.UI.WebControls.Label Zongjia;
        protected global::System.Web.UI.WebControls.Label Danwei;
        protected global::System.Web.UI.WebControls.Label Miaoshu;
        protected global::System.Web.UI.WebControls.Label YinShua;
        protected global::System.Web.UI.WebControls.Label JieQiaRen;
        protected global::System.Web.UI.WebControls.Label LianXi;
    }
}
