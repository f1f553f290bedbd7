namespace mivetia.PublicPage
{
    public partial class BaoJia_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox Zhuti;
        protected global::System.Web.UI.WebControls.TextBox CpName;
        protected global::System.Web.UI.WebControls.TextBox Baojia;
        protected global::System.Web.UI.WebControls.TextBox Shijian;
        protected global::System.Web.UI.WebControls.TextBox Jieshouren;
        protected global::System.Web.UI.WebControls.TextBox BaoJiaren;
        protected global::System.Web.UI.WebControls.DropDownList normalcontent;
        protected global::System.Web.UI.WebControls.TextBox Jiaofu;
        protected global::System.Web.UI.WebControls.TextBox Fukuan;
        protected global::System.Web.UI.WebControls.TextBox Yunshu;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox CyUser;
        protected global::System.Web.UI.WebControls.TextBox CpId;
    }
}
