namespace mivetia.Customer
{
    public partial class HsCustomer
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button UpdateData;
        protected System.Web.UI.WebControls.Button DelData;
        protected System.Web.UI.WebControls.TextBox Name;
        protected System.Web.UI.WebControls.DropDownList JieDuan;
        protected System.Web.UI.WebControls.TextBox Starttime;
        protected System.Web.UI.WebControls.TextBox Endtime;
        protected System.Web.UI.WebControls.Button SearchData;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.LinkButton btnFirst;
        protected System.Web.UI.WebControls.LinkButton btnPrev;
        protected System.Web.UI.WebControls.LinkButton btnNext;
        protected System.Web.UI.WebControls.LinkButton btnLast;
        protected System.Web.UI.WebControls.TextBox GoPage;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label CountsLabel;
        protected System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected System.Web.UI.WebControls.Label AllPageLabel;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;
    }
}
