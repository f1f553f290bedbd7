namespace mivetia.CGGL.CaiGouMx
{
	public partial class CaiGouMx_show
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label CgName;
		protected System.Web.UI.WebControls.Label CpName;
		protected System.Web.UI.WebControls.Label ShijianJh;
		protected System.Web.UI.WebControls.Label JfJL;
		protected System.Web.UI.WebControls.Label Danjia;
		protected System.Web.UI.WebControls.Label Shuliang;
		protected System.Web.UI.WebControls.Label Zhekou;
		protected System.Web.UI.WebControls.Label Zongjia;
		protected System.Web.UI.WebControls.Label Beizhu;
		protected System.Web.UI.WebControls.Label Realname;
		protected System.Web.UI.WebControls.Label NowTimes;
		protected System.Web.UI.WebControls.TextBox CgId;
		protected System.Web.UI.WebControls.TextBox CpId;
	}
}
