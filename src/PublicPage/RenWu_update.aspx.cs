/*
 * Edits one to-do record in qp_crm_RenWu, named by the "id" query string. The first load checks
 * the session, fills the Leixing list and copies the row into the controls, including the
 * Zhuangtai radio list. On submit it rewrites all columns. If CheckBox2 is ticked, it also queues
 * a text message for each user listed in CyUser whose phone number is found. Last it logs the
 * change and closes the window.
 */
namespace mivetia.PublicPage {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    ///修改待办事宜
    /// </summary>
    public class RenWu_update : System.Web.UI.Page {

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox Zhuti;
        protected TextBox Lxr;
        protected DropDownList Leixing;
        protected TextBox Shijian;
        protected TextBox CyName;
        protected RadioButtonList Zhuangtai;
        protected TextBox Miaoshu;
        protected HtmlImage IMG1;
        protected CheckBox CheckBox2;
        protected Button Button1;
        protected TextBox KhId;
        protected TextBox CyUser;

        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e) {
            list = new ixvetro.Public.BindDrowDownList(List);


	            string str;
	            System.Data.SqlClient.SqlDataReader dr;

	            if (Session["username"] == null){
	                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</" + "script>");
	                Response.End();
	                return;
	            }

	            if (!this.Page.IsPostBack){

	                // Binding comes first so that Leixing.SelectedValue can match a bound item
	                // when the row is loaded.
	                BindDroList();

                    BindAttribute();

	                str = "select * from qp_crm_RenWu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
	                dr = List.GetList(str);

	                if (dr != null && dr.Read()){

                        KhName.Text = List.TypeCode("qp_crm_Customer",dr["KhId"].ToString());
                        KhId.Text=dr["KhId"].ToString();
                        
                        Zhuti.Text = dr["Zhuti"].ToString();
                        Lxr.Text=dr["Lxr"].ToString();
                        // Unlike the other pages, the raw column text is shown here without date
                        // formatting.
                        Shijian.Text=dr["Shijian"].ToString();
                        // The stored status must equal one of the radio items' values, or the
                        // setter throws.
                        Zhuangtai.SelectedValue = dr["Zhuangtai"].ToString();
                        Leixing.SelectedValue=dr["Leixing"].ToString();
                        Miaoshu.Text = dr["Miaoshu"].ToString();
                        CyUser.Text = dr["CyUser"].ToString();
                        CyName.Text = dr["CyName"].ToString();
	                }
	                if (dr != null){
	                    dr.Close();
	                }
	            }


        }

        //绑定
        public void BindDroList() {

            // Only category 11 rows with ifdel=0 are listed, with id as the item value and Name as
            // the text.
            string StrDrowDownList = "select * from qp_crm_DataFile where type=11 and ifdel=0";
             list.Bind_DropDownList_kong(Leixing, StrDrowDownList, "id", "Name");
        
        }

        //属性绑定
        public void BindAttribute() {
            KhName.Attributes.Add("readonly", "readonly");

            Shijian.Attributes.Add("readonly", "readonly");

            CyName.Attributes.Add("readonly", "readonly");

            // The click posts back only when the client function chknull returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        
        }

       

        //提交
        protected void Button1_Click(object sender, EventArgs e){

            string StrSql;

            // The id goes through int.Parse, so a missing or non-numeric id throws before anything
            // is written.
            StrSql = "Update qp_crm_RenWu   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Lxr='" + List.GetFormatStr(Lxr.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Zhuangtai='" + List.GetFormatStr(Zhuangtai.SelectedValue) + "',Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "',Miaoshu='" + List.GetFormatStr(Miaoshu.Text) + "',CyUser='" + List.GetFormatStr(CyUser.Text) + "',CyName='" + List.GetFormatStr(CyName.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";

            List.ExeSql(StrSql);

            #region 判断是否内部短信提醒

            // The message step runs only after the update, and only when the box is ticked.
            if (CheckBox2.Checked == true)
            {
                string TelNum = null;
                string people = CyUser.Text;
                people = "" + people + "";
                // CyUser is split on commas. Each name is formatted, quoted and followed by a
                // comma; TelNum starts null, and C# treats null as empty when concatenating.
                string[] data = people.Split(',');
                for (int i = 0; i < data.Length; i++)
                {
                    TelNum = TelNum + "'" + List.GetFormatStr(data[i]) + "',";
                }
                // The appended '0' closes the trailing comma and keeps the IN list non-empty. For
                // example, "a,b" gives 'a','b','0'.
                TelNum = TelNum + "'0'";
                // Looks up the ShouJi column for every listed username; names with no row add no
                // message.
                string Str3 = "select ShouJi from qp_crm_Username where  username in (" + TelNum + ") ";
                System.Data.SqlClient.SqlDataReader Dr3 = List.GetList(Str3);
                while (Dr3.Read())
                {
                    // One message per returned row, built from the subject and time; Shijian is
                    // also passed as the third argument.
                    List.InsertSmsSj(Dr3["ShouJi"].ToString(), "待办事宜：" + Zhuti.Text + "，事务时间：" + Shijian.Text + "", Shijian.Text);
                }
                Dr3.Close();
            }
            #endregion

            // Logged under 销售平台 after the update and any messages.
            List.InsertLog("修改待办事宜[" + Zhuti.Text + "]", "销售平台");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        
        }

    }

}
