namespace mivetia.KHGZ.BaoJia
{
    public partial class BaoJia_update
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Zhuti;
        protected System.Web.UI.WebControls.TextBox KhName;
        protected System.Web.UI.WebControls.TextBox CpName;
        protected System.Web.UI.WebControls.TextBox Baojia;
        protected System.Web.UI.WebControls.TextBox Shijian;
        protected System.Web.UI.WebControls.TextBox Jieshouren;
        protected System.Web.UI.WebControls.TextBox BaoJiaren;
        protected System.Web.UI.WebControls.DropDownList normalcontent;
        protected System.Web.UI.WebControls.TextBox Jiaofu;
        protected System.Web.UI.WebControls.TextBox Fukuan;
        protected System.Web.UI.WebControls.TextBox Yunshu;
        protected System.Web.UI.WebControls.TextBox Beizhu;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox KhId;
        protected System.Web.UI.WebControls.TextBox CyUser;
        protected System.Web.UI.WebControls.TextBox CpId;
    }
}
