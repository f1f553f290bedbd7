namespace mivetia.KHGZ.DuiShou
{
    public partial class DuiShou_show
    {
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.Label Mingcheng;
        protected global::System.Web.UI.WebControls.Label Baojia;
        protected global::System.Web.UI.WebControls.Label Nengli;
        protected global::System.Web.UI.WebControls.Label Chanpin;
        protected global::System.Web.UI.WebControls.Label Youshi;
        protected global::System.Web.UI.WebControls.Label Lieshi;
        protected global::System.Web.UI.WebControls.Label Celue;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label NowTimes;
    }
}
