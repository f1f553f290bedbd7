namespace mivetia.GongyinShang {
    
    
    public partial class GongyinShangLxr_add {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox KhName;
        protected global::System.Web.UI.WebControls.TextBox XingMing;
        protected global::System.Web.UI.WebControls.DropDownList XingBie;
        protected global::System.Web.UI.WebControls.DropDownList FenLei;
        protected global::System.Web.UI.WebControls.TextBox Yewu;
        protected global::System.Web.UI.WebControls.TextBox Chengwei;
        protected global::System.Web.UI.WebControls.RadioButtonList Leixing;
        protected global::System.Web.UI.WebControls.TextBox Buwen;
        protected global::System.Web.UI.WebControls.TextBox Zhiwu;
        protected global::System.Web.UI.WebControls.TextBox Dianhu;
        protected global::System.Web.UI.WebControls.TextBox Youjian;
        protected global::System.Web.UI.WebControls.TextBox YidongDH;
        protected global::System.Web.UI.WebControls.TextBox JiatingDH;
        protected global::System.Web.UI.WebControls.TextBox qq;
        protected global::System.Web.UI.WebControls.TextBox msn;
        protected global::System.Web.UI.WebControls.TextBox Chuanzhen;
        protected global::System.Web.UI.WebControls.TextBox YouBian;
        protected global::System.Web.UI.WebControls.TextBox JiatingDz;
        protected global::System.Web.UI.WebControls.TextBox Shengri;
        protected global::System.Web.UI.WebControls.TextBox AiHao;
        protected global::System.Web.UI.WebControls.TextBox ZhengJianLx;
        protected global::System.Web.UI.WebControls.TextBox ZhengJianHm;
        protected global::System.Web.UI.WebControls.TextBox Beizhu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox KhId;
    }
}
