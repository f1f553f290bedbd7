namespace mivetia.KHGZ.JiHui
{
    public partial class JiHui_show
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Zhuti;
        protected System.Web.UI.WebControls.Label KhName;
        protected System.Web.UI.WebControls.Label Shijian;
        protected System.Web.UI.WebControls.Label Laiyuan;
        protected System.Web.UI.WebControls.Label Tigongren;
        protected System.Web.UI.WebControls.Label Xuqiu;
        protected System.Web.UI.WebControls.Label QdRiqi;
        protected System.Web.UI.WebControls.Label Jine;
        protected System.Web.UI.WebControls.Label Jieduan;
        protected System.Web.UI.WebControls.Label Keneng;
        protected System.Web.UI.WebControls.Label Zhuangtai;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.Label Realname;
        protected System.Web.UI.WebControls.Label NowTimes;
        protected System.Web.UI.WebControls.TextBox KhId;
        protected System.Web.UI.WebControls.TextBox JieduanId;
    }
}
