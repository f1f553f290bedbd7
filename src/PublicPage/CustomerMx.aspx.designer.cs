namespace mivetia.PublicPage
{
    public partial class CustomerMx
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button UpdateData;
        protected System.Web.UI.WebControls.Button DelData;
        protected System.Web.UI.WebControls.Label Name;
        protected System.Web.UI.WebControls.Label Nianling;
        protected System.Web.UI.WebControls.Label sex;
        protected System.Web.UI.WebControls.Label JiaZhiPg;
        protected System.Web.UI.WebControls.Label ZhuJiJc;
        protected System.Web.UI.WebControls.Label DengJi;
        protected System.Web.UI.WebControls.Label Dianhua;
        protected System.Web.UI.WebControls.Label Chuanzheng;
        protected System.Web.UI.WebControls.Label ZhongLei;
        protected System.Web.UI.WebControls.Label XinYongDj;
        protected System.Web.UI.WebControls.Label LaiYuan;
        protected System.Web.UI.WebControls.Label HangYe;
        protected System.Web.UI.WebControls.Label Goumaici;
        protected System.Web.UI.WebControls.Label Goussdate;
        protected System.Web.UI.WebControls.Label Cfzhen;
        protected System.Web.UI.WebControls.Label GuiMo;
        protected System.Web.UI.WebControls.Label JieDuan;
        protected System.Web.UI.WebControls.Label JianJie;
        protected System.Web.UI.WebControls.Label fujian;
        protected System.Web.UI.WebControls.Label GuoJia;
        protected System.Web.UI.WebControls.Label Dizhi;
        protected System.Web.UI.WebControls.Label Wangzhi;
        protected System.Web.UI.WebControls.Label Shengfen;
        protected System.Web.UI.WebControls.Label Chengshi;
        protected System.Web.UI.WebControls.Label ysname;
        protected System.Web.UI.WebControls.Label Remark;
        protected System.Web.UI.WebControls.Label Zairudate;
        protected System.Web.UI.WebControls.Label Zixundate;
        protected System.Web.UI.WebControls.Label Htje;
        protected System.Web.UI.WebControls.Label Ljshuliang;
        protected System.Web.UI.WebControls.Label Ljzengp;
        protected System.Web.UI.WebControls.LinkButton AddLxr;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.CheckBox CheckBox2;
        protected System.Web.UI.WebControls.LinkButton AddDbsy;
        protected System.Web.UI.WebControls.GridView GridView4;
        protected System.Web.UI.WebControls.LinkButton AddJwjl;
        protected System.Web.UI.WebControls.GridView GridView5;
        protected System.Web.UI.WebControls.CheckBox CheckBox4;
        protected System.Web.UI.WebControls.LinkButton AddHtxx;
        protected System.Web.UI.WebControls.GridView GridView8;
        protected System.Web.UI.WebControls.CheckBox CheckBox5;
        protected System.Web.UI.WebControls.LinkButton AddKhgh;
        protected System.Web.UI.WebControls.GridView GridView11;
        protected System.Web.UI.WebControls.LinkButton AddJsb;
        protected System.Web.UI.WebControls.GridView GridView12;
        protected System.Web.UI.WebControls.TextBox KhId;
        protected System.Web.UI.WebControls.TextBox Number;
    }
}
