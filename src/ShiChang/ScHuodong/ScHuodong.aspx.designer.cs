namespace mivetia.ShiChang.ScHuodong
{
    public partial class ScHuodong
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button AddData;
        protected System.Web.UI.WebControls.Button ShowData;
        protected System.Web.UI.WebControls.Button UpdateData;
        protected System.Web.UI.WebControls.Button DelData;
        protected System.Web.UI.WebControls.TextBox Zhuti;
        protected System.Web.UI.WebControls.DropDownList LeiXing;
        protected System.Web.UI.WebControls.TextBox Starttime;
        protected System.Web.UI.WebControls.TextBox Endtime;
        protected System.Web.UI.WebControls.TextBox Didian;
        protected System.Web.UI.WebControls.Button SearchData;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label AllMoney;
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
