namespace mivetia.HTDD.HeTong
{
	public partial class HeTongJF_show
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Button UpdateData;
		protected global::System.Web.UI.WebControls.Button DelData;
		protected global::System.Web.UI.WebControls.Label HtDdName;
		protected global::System.Web.UI.WebControls.Label CpName;
		protected global::System.Web.UI.WebControls.Label ShijianJh;
		protected global::System.Web.UI.WebControls.Label Shuliang;
		protected global::System.Web.UI.WebControls.Label Jieshouren;
		protected global::System.Web.UI.WebControls.Label Beizhu;
		protected global::System.Web.UI.WebControls.Label Realname;
		protected global::System.Web.UI.WebControls.Label NowTimes;
		protected global::System.Web.UI.WebControls.TextBox HtDd;
		protected global::System.Web.UI.WebControls.TextBox CpId;
	}
}
