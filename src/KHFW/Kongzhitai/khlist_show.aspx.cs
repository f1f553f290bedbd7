/*
 * Shows a form for adding a service record to one customer, lists that customer's existing service
 * records as links, and saves the form on submit. Page_Load ends the response when the session has
 * no username. Otherwise the first load fills the dropdowns, the defaults and the list from the
 * query-string id. Button1_Click inserts the record, logs it, and reloads this page with the same
 * id so the list includes the new entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;


namespace mivetia.KHFW.Kongzhitai
{
    public class khlist_show : System.Web.UI.Page
    {
        //页面控件
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Zhuti;
        protected Label KhName;
        protected DropDownList Fenlei;
        protected DropDownList Fangshi;
        protected TextBox KaishiSj;
        protected TextBox JieshuSj;
        protected TextBox LianXiRen;
        protected Label Zhixingren;
        protected RadioButtonList Zhuangtai;
        protected TextBox Fuwu;
        protected TextBox Fankui;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Label Label1;
        protected TextBox KhId;

        //类的初始化
        private Db List = new Db();                //类的初始化
        private ixvetro.Public.BindDrowDownList list = null;




        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Response.End stops the page here, so nothing below runs for an expired session.
                Response.End();
            }
            else
            {
                if (!this.IsPostBack)
                {
                    BindDroList();//绑定下拉列表框
                    BindAttribute();//绑定按钮属性
                    KaishiSj.Text = DateTime.Now.ToString();
                    Zhixingren.Text = Session["realname"].ToString();
                    // Requires the query-string id. KhName shows what List.TypeCode returns for it
                    // from qp_crm_Customer, while KhId keeps the raw id for the insert and the
                    // lookup below.
                    KhName.Text = List.TypeCode("qp_crm_Customer", Request.QueryString["id"].ToString());
                    KhId.Text = Request.QueryString["id"].ToString();
                    string KeFuQuery = "select id,Zhuti from qp_crm_KeFu where KhId='" + List.GetFormatStr(KhId.Text) + "'";
                    SqlDataReader dr = List.GetList(KeFuQuery);
                    while (dr != null && dr.Read())
                    {
                        // The id is URL-encoded and then attribute-encoded, and the subject is
                        // HTML-encoded, so markup typed into a subject shows as text. With no
                        // rows, Label1 keeps the text it already had.
                        Label1.Text = Label1.Text + "<br><img src=\"/images/1.png\">&nbsp;<a href='../KeFu/KeFu_show.aspx?id=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(Convert.ToString(dr["id"]))) + "' class=LinkLine>" + HttpUtility.HtmlEncode(Convert.ToString(dr["Zhuti"])) + "</a>";
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }

            }
        }

        //创建一个绑定下拉列表框的方法
        public void BindDroList()
        {
            //绑定Fenlei下拉列表框
            string FenleiQuery = "select * from qp_crm_DataFile where type=23 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, FenleiQuery, "id", "Name");
            //绑定Fangshi下拉列表框
            string FangshiQuery = "select * from qp_crm_DataFile where type=24 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, FangshiQuery, "id", "Name");
        }
        /// <summary>
        /// 绑定按钮属性
        /// </summary>
        public void BindAttribute()
        {
            // Read-only boxes still post their values, so the two time fields reach the insert
            // even though users cannot type into them.
            KaishiSj.Attributes.Add("readonly", "readonly");
            JieshuSj.Attributes.Add("readonly", "readonly");
            // If chknull() returns false, the browser cancels the click and no postback happens.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Text values pass through GetFormatStr before they are placed in quoted literals. The
            // dropdown and radio values go in as selected, and Username and Realname come from the
            // session rather than the form.
            string Sql = "insert into qp_crm_KeFu (KhId,Zhuti,Fenlei,Fangshi,KaishiSj,JieshuSj,LianXiRen,Zhuangtai,Zhixingren,Fuwu,Fankui,Beizhu,Username,Realname) values ('" + List.GetFormatStr(KhId.Text) + "','" + List.GetFormatStr(Zhuti.Text) + "','" + Fenlei.SelectedValue + "','" + Fangshi.SelectedValue + "','" + List.GetFormatStr(KaishiSj.Text) + "','" + List.GetFormatStr(JieshuSj.Text) + "','" + List.GetFormatStr(LianXiRen.Text) + "','" + Zhuangtai.SelectedValue + "','" + List.GetFormatStr(Zhixingren.Text) + "','" + List.GetFormatStr(Fuwu.Text) + "','" + List.GetFormatStr(Fankui.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "')";
            List.ExeSql(Sql);
            List.InsertLog("新增客服记录[" + Zhuti.Text + "]", "客服记录");
            // Navigating back with the same id causes a fresh first load, which rebuilds Label1
            // with the new record. The id is URL-encoded and then escaped for the script string.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='khlist_show.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"].ToString())) + "'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            //刷新本页面
            Response.Redirect("KeFu.aspx");
        }
    }
}
