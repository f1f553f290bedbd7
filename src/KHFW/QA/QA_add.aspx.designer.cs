namespace mivetia.KHFW.QA
{
    public partial class QA_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.TextBox Wenti;
        protected global::FredCK.FCKeditorV2.FCKeditor Content;
        protected global::System.Web.UI.WebControls.TextBox Neirong;
        protected global::System.Web.UI.WebControls.DropDownList Feilei;
        protected global::System.Web.UI.WebControls.RadioButtonList Zhuangtai;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
