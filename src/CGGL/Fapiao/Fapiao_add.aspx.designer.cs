namespace mivetia.CGGL.Fapiao
{
    public partial class Fapiao_add
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox CgName;
        protected System.Web.UI.WebControls.TextBox Neirong;
        protected System.Web.UI.WebControls.DropDownList Leixing;
        protected System.Web.UI.WebControls.TextBox Jine;
        protected System.Web.UI.WebControls.TextBox Haoma;
        protected System.Web.UI.WebControls.TextBox Riqi;
        protected System.Web.UI.WebControls.DropDownList Qici;
        protected System.Web.UI.WebControls.TextBox JingShouren;
        protected System.Web.UI.WebControls.RadioButtonList Huikuan;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox CgId;
    }
}
