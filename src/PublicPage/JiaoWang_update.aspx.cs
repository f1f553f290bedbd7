/*
 * Edits one record in qp_crm_JiaoWang, named by the "id" query string. On first load it checks the
 * session, fills the Leixing list and marks display fields read-only. It then copies the row into
 * the controls. Button1_Click builds an UPDATE from the current control values, runs it, writes a
 * log entry, then alerts and closes the window.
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
    /// 修改交往记录
    /// </summary>
    public class JiaoWang_update : System.Web.UI.Page {

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label KhName;
        protected TextBox Zhuti;
        protected TextBox Shijian;
        protected DropDownList Leixing;
        protected TextBox Lxr;
        protected TextBox Miaoshu;
        protected TextBox CyName;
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

                    // Must run before the row is loaded, because setting Leixing.SelectedValue
                    // needs the items to exist; a value missing from the list makes the setter
                    // throw.
                    BindDroList();

                    BindAttribute();

	                // A missing row leaves the controls empty, but the postback still updates by
	                // the same id.
	                str = "select * from qp_crm_JiaoWang where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
	                dr = List.GetList(str);

	                if (dr != null && dr.Read()){

                        KhName.Text = List.TypeCode("qp_crm_Customer",dr["KhId"].ToString());
                        KhId.Text=dr["KhId"].ToString();
                        
                        Lxr.Text = dr["Lxr"].ToString();
                        Zhuti.Text=dr["Zhuti"].ToString();
                        // Shown in short date form; an empty Shijian column makes
                        // Convert.ToDateTime throw.
                        Shijian.Text = Convert.ToDateTime(dr["Shijian"].ToString()).ToShortDateString();
                        Miaoshu.Text=dr["Miaoshu"].ToString();
                        Leixing.SelectedValue = dr["Leixing"].ToString();
                        // CyUser keeps the raw participant value that is saved back, and CyName
                        // holds the names shown.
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

            // Only category 12 rows with ifdel=0 are listed, with id as the item value and Name as
            // the text.
            string StrDrowDownList = "select * from qp_crm_DataFile where type=12 and ifdel=0";
             list.Bind_DropDownList_kong(Leixing, StrDrowDownList, "id", "Name");
        
        }

        //属性绑定
        public void BindAttribute() {
            // The readonly attribute is written into the rendered HTML, so the browser blocks
            // typing; the text boxes still post their values back.
            KhName.Attributes.Add("readonly", "readonly");

            Shijian.Attributes.Add("readonly", "readonly");

            CyName.Attributes.Add("readonly", "readonly");

            // The click posts back only when the client function chknull returns true.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        
        }

       

        //提交
        protected void Button1_Click(object sender, EventArgs e){

            string StrSql;

            // Every column is rewritten from the controls. The id goes through int.Parse, so a
            // missing or non-numeric id throws before the update runs.
            StrSql = "Update qp_crm_JiaoWang   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Lxr='" + List.GetFormatStr(Lxr.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "',Shijian='" + List.GetFormatStr(Shijian.Text) + "',Miaoshu='" + List.GetFormatStr(Miaoshu.Text) + "',Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "',CyUser='" + List.GetFormatStr(CyUser.Text) + "',CyName='" + List.GetFormatStr(CyName.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";

            List.ExeSql(StrSql);
            // The log is written only after ExeSql returns, and it records the subject text.
            List.InsertLog("修改交往记录[" + Zhuti.Text + "]", "交往记录");
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        
        }

    }
}
