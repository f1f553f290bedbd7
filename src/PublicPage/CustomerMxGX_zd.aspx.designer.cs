namespace mivetia.PublicPage
{
    public partial class CustomerMxGX_zd
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.Label Name;
        protected global::System.Web.UI.WebControls.Label ZhuJiJc;
        protected global::System.Web.UI.WebControls.Label JiaZhiPg;
        protected global::System.Web.UI.WebControls.Label ZhongLei;
        protected global::System.Web.UI.WebControls.Label XinYongDj;
        protected global::System.Web.UI.WebControls.Label HangYe;
        protected global::System.Web.UI.WebControls.Label DengJi;
        protected global::System.Web.UI.WebControls.Label GuiMo;
        protected global::System.Web.UI.WebControls.Label LaiYuan;
        protected global::System.Web.UI.WebControls.Label JieDuan;
        protected global::System.Web.UI.WebControls.Label JianJie;
        protected global::System.Web.UI.WebControls.Label fujian;
        protected global::System.Web.UI.WebControls.Label GuoJia;
        protected global::System.Web.UI.WebControls.Label Dianhua;
        protected global::System.Web.UI.WebControls.Label Shengfen;
        protected global::System.Web.UI.WebControls.Label Chuanzheng;
        protected global::System.Web.UI.WebControls.Label Chengshi;
        protected global::System.Web.UI.WebControls.Label Wangzhi;
        protected global::System.Web.UI.WebControls.Label YouBian;
        protected global::System.Web.UI.WebControls.Label Dizhi;
        protected global::System.Web.UI.WebControls.Label Remark;
        protected global::System.Web.UI.WebControls.Label Sharing;
        protected global::System.Web.UI.WebControls.Label SharingNameZd;
        protected global::System.Web.UI.WebControls.Label SharingNameKx;
        protected global::System.Web.UI.WebControls.Label Htje;
        protected global::System.Web.UI.WebControls.Label Hkjh;
        protected global::System.Web.UI.WebControls.Label Yhk;
        protected global::System.Web.UI.WebControls.Label Yfh;
        protected global::System.Web.UI.WebControls.Label Ykp;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
        protected global::System.Web.UI.WebControls.GridView GridView3;
        protected global::System.Web.UI.WebControls.GridView GridView4;
        protected global::System.Web.UI.WebControls.GridView GridView5;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox3;
        protected global::System.Web.UI.WebControls.GridView GridView6;
        protected global::System.Web.UI.WebControls.GridView GridView7;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox4;
        protected global::System.Web.UI.WebControls.GridView GridView8;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox5;
        protected global::System.Web.UI.WebControls.GridView GridView9;
        protected global::System.Web.UI.WebControls.GridView GridView10;
        protected global::System.Web.UI.WebControls.GridView GridView11;
        protected global::System.Web.UI.WebControls.GridView GridView12;
        protected global::System.Web.UI.WebControls.TextBox KhId;
        protected global::System.Web.UI.WebControls.TextBox Number;
    }
}
