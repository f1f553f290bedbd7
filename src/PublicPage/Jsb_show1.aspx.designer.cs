namespace mivetia.PublicPage
{
    public partial class Jsb_show1
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label KhName;
        protected System.Web.UI.WebControls.Label Shijian;
        protected System.Web.UI.WebControls.Label Neirong;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox KhId;
    }
}
