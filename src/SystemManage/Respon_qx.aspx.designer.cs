namespace mivetia.SystemManage
{
    public partial class Respon_qx
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.WebControls.TextBox Number;

        protected System.Web.UI.WebControls.Label Name;

        protected System.Web.UI.WebControls.Label remark;

        protected System.Web.UI.WebControls.CheckBox CheckBox1;

        protected System.Web.UI.WebControls.GridView GridView1;

        protected System.Web.UI.WebControls.Button Button1;

        protected System.Web.UI.WebControls.Button Button2;
    }
}
