namespace mivetia.ShiChang.YinShuaPin
{
    public partial class ScHuodong_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label YinShuaID;
        protected global::System.Web.UI.WebControls.Label LingYong;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label Shuliang;
        protected global::System.Web.UI.WebControls.Label Yongyu;
        protected global::System.Web.UI.WebControls.TextBox Shuliangs;
    }
}
