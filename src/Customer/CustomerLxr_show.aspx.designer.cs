namespace mivetia.Customer
{
    public partial class CustomerLxr_show
    {
        protected global::System.Web.UI.WebControls.Label KhName;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.Label XingMing;
        protected global::System.Web.UI.WebControls.Label XingBie;
        protected global::System.Web.UI.WebControls.Label FenLei;
        protected global::System.Web.UI.WebControls.Label Yewu;
        protected global::System.Web.UI.WebControls.Label Chengwei;
        protected global::System.Web.UI.WebControls.Label Leixing;
        protected global::System.Web.UI.WebControls.Label Buwen;
        protected global::System.Web.UI.WebControls.Label Zhiwu;
        protected global::System.Web.UI.WebControls.Label Dianhu;
        protected global::System.Web.UI.WebControls.Label Youjian;
        protected global::System.Web.UI.WebControls.Label YidongDH;
        protected global::System.Web.UI.WebControls.Label JiatingDH;
        protected global::System.Web.UI.WebControls.Label qq;
        protected global::System.Web.UI.WebControls.Label msn;
        protected global::System.Web.UI.WebControls.Label Chuanzhen;
        protected global::System.Web.UI.WebControls.Label YouBian;
        protected global::System.Web.UI.WebControls.Label JiatingDz;
        protected global::System.Web.UI.WebControls.Label Shengri;
        protected global::System.Web.UI.WebControls.Label AiHao;
        protected global::System.Web.UI.WebControls.Label ZhengJianLx;
        protected global::System.Web.UI.WebControls.Label ZhengJianHm;
        protected global::System.Web.UI.WebControls.Label Beizhu;
        protected global::System.Web.UI.WebControls.Label Realname;
        protected global::System.Web.UI.WebControls.Label SetTimes;
    }
}
