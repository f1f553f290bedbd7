namespace mivetia.KHGZ.BaoJia
{
    public partial class BaoJia_show
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Zhuti;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.Label CpName;
        protected global::System.Web.UI.WebControls.Label Baojia;
        protected global::System.Web.UI.WebControls.Label Shijian;
        protected global::System.Web.UI.WebControls.Label Jieshouren;
        protected global::System.Web.UI.WebControls.Label BaoJiaren;
        protected global::System.Web.UI.WebControls.Label Jiaofu;
        protected global::System.Web.UI.WebControls.Label Fukuan;
        protected global::System.Web.UI.WebControls.Label Yunshu;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
