namespace mivetia.SystemManage
{
    public partial class ChangPinMain_list_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::System.Web.UI.WebControls.TextBox Mingcheng;
        protected global::System.Web.UI.WebControls.TextBox typename;
        protected global::System.Web.UI.WebControls.TextBox Guige;
        protected global::System.Web.UI.WebControls.TextBox BianHao;
        protected global::System.Web.UI.WebControls.RadioButtonList ZhuangTai;
        protected global::System.Web.UI.WebControls.TextBox Xinghao;
        protected global::System.Web.UI.WebControls.TextBox Danwei;
        protected global::System.Web.UI.WebControls.TextBox Jiage;
        protected global::System.Web.UI.WebControls.TextBox CbJiage;
        protected global::System.Web.UI.WebControls.RadioButtonList JSKucun;
        protected global::System.Web.UI.WebControls.TextBox CeLueLS;
        protected global::System.Web.UI.WebControls.TextBox CeLueJT;
        protected global::System.Web.UI.WebControls.TextBox CeLueZF;
        protected global::System.Web.UI.WebControls.TextBox CeLueVIP;
        protected global::System.Web.UI.WebControls.TextBox ZheKou;
        protected global::System.Web.UI.WebControls.TextBox ShuoMing;
        protected global::System.Web.UI.WebControls.TextBox JiShu;
        protected global::System.Web.UI.WebControls.TextBox ChangJian;
        protected global::System.Web.UI.WebControls.TextBox BeiZhu;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile uploadFile;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox typeid;
    }
}
