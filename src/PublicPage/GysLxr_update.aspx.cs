/*
 * Edits one supplier-contact row in qp_crm_GongyinShangLxr, chosen by the "id" query-string value.
 * Every request first needs a "username" entry in session. On the first load, the page fills the
 * FenLei list and sets up KhName and Button1, then copies each column of the row into its control.
 * On postback, Button1_Click writes every control back to that row in a single UPDATE, logs the
 * change and closes the window.
 */
namespace mivetia.PublicPage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    ///修改供应商联系人
    /// </summary>
    public class GysLxr_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox XingMing;
        protected DropDownList XingBie;
        protected DropDownList FenLei;
        protected TextBox Yewu;
        protected TextBox Chengwei;
        protected RadioButtonList Leixing;
        protected TextBox Buwen;
        protected TextBox Zhiwu;
        protected TextBox Dianhu;
        protected TextBox Youjian;
        protected TextBox YidongDH;
        protected TextBox JiatingDH;
        protected TextBox qq;
        protected TextBox msn;
        protected TextBox Chuanzhen;
        protected TextBox YouBian;
        protected TextBox JiatingDz;
        protected TextBox Shengri;
        protected TextBox AiHao;
        protected TextBox ZhengJianLx;
        protected TextBox ZhengJianHm;
        protected TextBox Beizhu;
        protected Button Button1;
        protected TextBox KhId;

        /// <summary>
        /// Shared by Page_Load, BindDroList (through list) and Button1_Click for all database
        /// reads, writes and logging.
        /// </summary>
        private ixvetro.Public.Db List = new ixvetro.Public.Db();

        /// <summary>
        /// Stays null until Page_Load builds it around List, so BindDroList works only after that
        /// line has run.
        /// </summary>
        private ixvetro.Public.BindDrowDownList list = null;


        //页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            string str;
            System.Data.SqlClient.SqlDataReader dr;

            // This check runs on postbacks too. Response.End stops the request, so Button1_Click
            // never runs once the session has expired.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</" + "script>");
                Response.End();
                return;
            }

            // Runs only on the first load. Reloading the row on a postback would overwrite the
            // user's edits before Button1_Click reads them.
            if (!this.Page.IsPostBack)
            {

                // Must run before the row is read, because the FenLei lookup below searches these
                // bound items.
                BindDroList();

                BindAttribute();

                str = "select * from qp_crm_GongyinShangLxr where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(str);

                // When no row matches, the controls keep their defaults and nothing is shown.
                if (dr != null && dr.Read())
                {
                    // The name is looked up from the supplier table by KhId. KhId itself is stored
                    // in a textbox so the click handler can write it back unchanged.
                    KhName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_GongyinShang", dr["KhId"].ToString());
                    KhId.Text = dr["KhId"].ToString();
                    XingMing.Text = dr["XingMing"].ToString();
                    XingBie.SelectedValue = dr["XingBie"].ToString();
                    // FindByValue guards against a stored FenLei that is not among the bound
                    // items, such as one later marked ifdel. That selection is skipped rather than
                    // set to a value the list does not contain.
                    if (FenLei.Items.FindByValue(dr["FenLei"].ToString()) != null)
                        FenLei.SelectedValue = dr["FenLei"].ToString();
                    Yewu.Text = dr["Yewu"].ToString();
                    Chengwei.Text = dr["Chengwei"].ToString();
                    Leixing.SelectedValue = dr["Leixing"].ToString();
                    Buwen.Text = dr["Buwen"].ToString();
                    Zhiwu.Text = dr["Zhiwu"].ToString();
                    Dianhu.Text = dr["Dianhu"].ToString();
                    Youjian.Text = dr["Youjian"].ToString();
                    YidongDH.Text = dr["YidongDH"].ToString();
                    JiatingDH.Text = dr["JiatingDH"].ToString();
                    qq.Text = dr["qq"].ToString();
                    msn.Text = dr["msn"].ToString();
                    Chuanzhen.Text = dr["Chuanzhen"].ToString();
                    YouBian.Text = dr["YouBian"].ToString();
                    JiatingDz.Text = dr["JiatingDz"].ToString();
                    Shengri.Text = dr["Shengri"].ToString();
                    AiHao.Text = dr["AiHao"].ToString();
                    ZhengJianLx.Text = dr["ZhengJianLx"].ToString();
                    ZhengJianHm.Text = dr["ZhengJianHm"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                }
                // Closes the reader whether or not a row was found.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        //绑定
        public void BindDroList()
        {
            // Fills FenLei from rows with type=9 and ifdel=0, using id as each item's value and
            // Name as its text.
            string StrDrowDownList = "select * from qp_crm_DataFile where type=9 and ifdel=0";
            list.Bind_DropDownList_kong(FenLei, StrDrowDownList, "id", "Name");
        }

        //属性绑定
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");

            // The click returns the result of the client function chknull, so a false result
            // cancels the postback.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }


        //提交
        protected void Button1_Click(object sender, EventArgs e)
        {
            string StrSql;

            // Every column is overwritten, including fields the user left unchanged. int.Parse
            // throws if "id" is missing or not an integer, so no update runs. For example, id=15
            // gives where id='15'.
            StrSql = "Update qp_crm_GongyinShangLxr   Set KhId='" + List.GetFormatStr(KhId.Text) + "',XingMing='" + List.GetFormatStr(XingMing.Text) + "',XingBie='" + List.GetFormatStr(XingBie.SelectedValue) + "',FenLei='" + List.GetFormatStr(FenLei.SelectedValue) + "',Yewu='" + List.GetFormatStr(Yewu.Text) + "',Chengwei='" + List.GetFormatStr(Chengwei.Text) + "',Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "',Buwen='" + List.GetFormatStr(Buwen.Text) + "',Zhiwu='" + List.GetFormatStr(Zhiwu.Text) + "',Dianhu='" + List.GetFormatStr(Dianhu.Text) + "',Youjian='" + List.GetFormatStr(Youjian.Text) + "',YidongDH='" + List.GetFormatStr(YidongDH.Text) + "',JiatingDH='" + List.GetFormatStr(JiatingDH.Text) + "',qq='" + List.GetFormatStr(qq.Text) + "',msn='" + List.GetFormatStr(msn.Text) + "',Chuanzhen='" + List.GetFormatStr(Chuanzhen.Text) + "',YouBian='" + List.GetFormatStr(YouBian.Text) + "',JiatingDz='" + List.GetFormatStr(JiatingDz.Text) + "',Shengri='" + List.GetFormatStr(Shengri.Text) + "',AiHao='" + List.GetFormatStr(AiHao.Text) + "',ZhengJianLx='" + List.GetFormatStr(ZhengJianLx.Text) + "',ZhengJianHm='" + List.GetFormatStr(ZhengJianHm.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";

            List.ExeSql(StrSql);
            // The log text embeds the submitted XingMing value as typed.
            List.InsertLog("修改联系人[" + XingMing.Text + "]", "供应商联系人");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</" + "script>");


        }

    }

}
