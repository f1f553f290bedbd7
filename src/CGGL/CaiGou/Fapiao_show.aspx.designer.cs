namespace mivetia.CGGL.CaiGou
{
	public partial class FaPiao_show
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Button UpdateData;
		protected System.Web.UI.WebControls.Button DelData;
		protected System.Web.UI.WebControls.Label CgName;
		protected System.Web.UI.WebControls.Label Neirong;
		protected System.Web.UI.WebControls.Label Leixing;
		protected System.Web.UI.WebControls.Label Jine;
		protected System.Web.UI.WebControls.Label Haoma;
		protected System.Web.UI.WebControls.Label Riqi;
		protected System.Web.UI.WebControls.Label Qici;
		protected System.Web.UI.WebControls.Label JingShouren;
		protected System.Web.UI.WebControls.Label Huikuan;
		protected System.Web.UI.WebControls.Label Beizhu;
		protected System.Web.UI.WebControls.Label Realname;
		protected System.Web.UI.WebControls.Label NowTimes;
		protected System.Web.UI.WebControls.TextBox CgId;
	}
}
