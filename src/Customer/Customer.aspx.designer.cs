namespace mivetia.Customer
{
    public partial class Customer
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button AddData;
        protected global::System.Web.UI.WebControls.Button UpdateData;
        protected global::System.Web.UI.WebControls.Button DelData;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::System.Web.UI.WebControls.TextBox TextZJ;
        protected global::System.Web.UI.WebControls.TextBox tele;
        protected global::System.Web.UI.WebControls.DropDownList Dropleixing;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton4;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton5;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton6;
        protected global::System.Web.UI.WebControls.RadioButton RadioCF1;
        protected global::System.Web.UI.WebControls.RadioButton RadioCF2;
        protected global::System.Web.UI.WebControls.DropDownList DropQuyu;
        protected global::System.Web.UI.WebControls.DropDownList DropDiqu;
        protected global::System.Web.UI.WebControls.DropDownList DropNianling1;
        protected global::System.Web.UI.WebControls.DropDownList DropNianling2;
        protected global::System.Web.UI.WebControls.Label sex;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton3;
        protected global::System.Web.UI.WebControls.DropDownList DropBingzl;
        protected global::System.Web.UI.WebControls.DropDownList JieDuan;
        protected global::System.Web.UI.WebControls.TextBox Starttime;
        protected global::System.Web.UI.WebControls.TextBox Endtime;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton7;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton10;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton8;
        protected global::System.Web.UI.WebControls.TextBox Texttingfu;
        protected global::System.Web.UI.WebControls.TextBox Texttingfu2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton9;
        protected global::System.Web.UI.WebControls.TextBox Texthuaiyun;
        protected global::System.Web.UI.WebControls.TextBox Texthuaiyun2;
        protected global::System.Web.UI.WebControls.DropDownList DropYisheng;
        protected global::System.Web.UI.WebControls.TextBox Textshu1;
        protected global::System.Web.UI.WebControls.TextBox Textshu2;
        protected global::System.Web.UI.WebControls.TextBox Textgouq;
        protected global::System.Web.UI.WebControls.TextBox Textgouh;
        protected global::System.Web.UI.WebControls.TextBox TextZi1;
        protected global::System.Web.UI.WebControls.TextBox TextZi2;
        protected global::System.Web.UI.WebControls.Button SearchData;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Label Labelzj;
        protected global::System.Web.UI.WebControls.Label Labelzs;
        protected global::System.Web.UI.WebControls.Label Labelzp;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.LinkButton btnFirst;
        protected global::System.Web.UI.WebControls.LinkButton btnPrev;
        protected global::System.Web.UI.WebControls.LinkButton btnNext;
        protected global::System.Web.UI.WebControls.LinkButton btnLast;
        protected global::System.Web.UI.WebControls.TextBox GoPage;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label CountsLabel;
        protected global::System.Web.UI.WebControls.Label CurrentlyPageLabel;
        protected global::System.Web.UI.WebControls.Label AllPageLabel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SortText;
    }
}
