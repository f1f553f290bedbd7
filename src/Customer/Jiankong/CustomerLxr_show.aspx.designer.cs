namespace mivetia.Customer.Jiankong
{
    public partial class CustomerLxr_show
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label KhName;
        protected System.Web.UI.WebControls.Label XingMing;
        protected System.Web.UI.WebControls.Label XingBie;
        protected System.Web.UI.WebControls.Label FenLei;
        protected System.Web.UI.WebControls.Label Yewu;
        protected System.Web.UI.WebControls.Label Chengwei;
        protected System.Web.UI.WebControls.Label Leixing;
        protected System.Web.UI.WebControls.Label Buwen;
        protected System.Web.UI.WebControls.Label Zhiwu;
        protected System.Web.UI.WebControls.Label Dianhu;
        protected System.Web.UI.WebControls.Label Youjian;
        protected System.Web.UI.WebControls.Label YidongDH;
        protected System.Web.UI.WebControls.Label JiatingDH;
        protected System.Web.UI.WebControls.Label qq;
        protected System.Web.UI.WebControls.Label msn;
        protected System.Web.UI.WebControls.Label Chuanzhen;
        protected System.Web.UI.WebControls.Label YouBian;
        protected System.Web.UI.WebControls.Label JiatingDz;
        protected System.Web.UI.WebControls.Label Shengri;
        protected System.Web.UI.WebControls.Label AiHao;
        protected System.Web.UI.WebControls.Label ZhengJianLx;
        protected System.Web.UI.WebControls.Label ZhengJianHm;
        protected System.Web.UI.WebControls.Label Beizhu;
        protected System.Web.UI.WebControls.TextBox KhId;
    }
}
