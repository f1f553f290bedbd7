namespace mivetia.CGGL.CaiGou
{
	public partial class FuKuanJH_add
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label CgName;
		protected System.Web.UI.WebControls.TextBox HuikuanRq;
		protected System.Web.UI.WebControls.DropDownList Qici;
		protected System.Web.UI.WebControls.TextBox Jine;
		protected System.Web.UI.WebControls.TextBox WbBeizhu;
		protected System.Web.UI.WebControls.RadioButtonList Huikuan;
		protected System.Web.UI.WebControls.TextBox Beizhu;
		protected System.Web.UI.WebControls.Button Button1;
	}
}
