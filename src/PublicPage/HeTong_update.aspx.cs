/*
 * Edits one existing contract row, limited to contracts whose customer the session user owns or
 * has shared to them. On the first GET, Page_Load fills the drop-down lists, sets client
 * attributes, reads the row chosen by the query-string id and copies its columns into the
 * controls. The drop-downs must be filled before their SelectedValue is set, and Number must be
 * filled before the attachment list is bound. Button4 saves an uploaded file and records it under
 * the contract's Number. Button6 writes every field back with the same ownership filter and the
 * @user parameter, then logs the change.
 */
namespace mivetia.PublicPage {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls; using System.Data.SqlClient;

    public class HeTong_update : System.Web.UI.Page {
          protected HtmlHead Head1;
          protected HtmlForm form1;
          protected Label KhName;
          protected TextBox Zhuti;
          protected TextBox Hetonghao;
          protected TextBox TextZp;
          protected DropDownList Fangshi;
          protected TextBox Jine;
          protected DropDownList Fenlei;
          protected RadioButtonList Zhuangtai;
          protected TextBox KaishiRi;
          protected TextBox JieshuRi;
          protected TextBox QyShijian;
          protected DropDownList DropDidian;
          protected TextBox QianYueKH;
          protected TextBox QianYueWF;
          protected DropDownList normalcontent;
          protected TextBox Beizhu;
          protected DropDownList fjlb;
          protected Button Button3;
          protected HtmlInputFile uploadFile;
          protected Button Button4;
          protected Button Button12;
          protected Button Button6;
          protected TextBox KhId;
          protected TextBox Number;

          /// <summary>
          /// Gives database access for the whole page, and is also passed to the drop-down binder
          /// that Page_Load creates in the lowercase list field.
          /// </summary>
          ixvetro.Public.Db List = new ixvetro.Public.Db();
          ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e) {
            list = new ixvetro.Public.BindDrowDownList(List);
            // Response.End stops the request here, so none of the binding below runs without a
            // session user.
            if (Session["username"] == null) {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else {
                // Only on the first load; on postbacks the controls keep the user's edits instead
                // of being reloaded from the database.
                if (!Page.IsPostBack) {
                    BindDroList();
                    BindAttribute();
                    string selectstr = "select * from qp_crm_HeTong  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'" + OwnCustomerSql();
                    
                    // The @user placeholder in the ownership filter is filled with the session
                    // username, so a row outside the user's customers returns nothing and the form
                    // stays empty.
                    SqlDataReader READER = List.GetList(selectstr, "@user", Convert.ToString(Session["username"]));
                    if (READER != null&&READER.Read()) {
                        Number.Text = READER["Number"].ToString();
                        KhId.Text = READER["KhId"].ToString();
                        KhName.Text = List.TypeCode("qp_crm_Customer",READER["KhId"].ToString());
                        Zhuti.Text = READER["Zhuti"].ToString();
                        Hetonghao.Text = READER["Hetonghao"].ToString();
                        // Setting SelectedValue to a value missing from the list throws
                        // ArgumentOutOfRangeException, which is why BindDroList runs first.
                        Fangshi.SelectedValue = READER["Fangshi"].ToString();
                        Jine.Text = READER["Jine"].ToString();
                        Fenlei.SelectedValue = READER["Fenlei"].ToString();
                        Zhuangtai.SelectedValue = READER["Zhuangtai"].ToString();
                        // These three columns must hold parseable dates, since an empty column
                        // makes DateTime.Parse throw; ToShortDateString drops the time part and
                        // uses the current culture.
                        KaishiRi.Text = DateTime.Parse(READER["KaishiRi"].ToString()).ToShortDateString();
                        JieshuRi.Text = DateTime.Parse(READER["JieshuRi"].ToString()).ToShortDateString();
                        QyShijian.Text = DateTime.Parse(READER["QyShijian"].ToString()).ToShortDateString();
                        QianYueKH.Text = READER["QianYueKH"].ToString();
                        QianYueWF.Text = READER["QianYueWF"].ToString();
                        Beizhu.Text = READER["Beizhu"].ToString();
                        TextZp.Text = READER["Zbnummber"].ToString();

                        DropDidian.SelectedValue = READER["Didian"].ToString();
                    }
                    // Closes the reader whether or not a row was read.
                    if (READER!=null) {
                        READER.Close();
                    }
                }
                // Runs on every request so the attachment list follows new uploads; on postbacks
                // Number.Text comes back from the posted form.
                BindFjlbList();
            }
        }
        public void BindDroList() { 
            //业务员
            string MemberSql = "select realname from qp_crm_Username where  1=1";
            // Uses realname as both value and text.
            list.Bind_DropDownList_kong(normalcontent, MemberSql, "realname", "realname");
            //付款方式
            string FangshiSql = "select * from qp_crm_DataFile where type=31 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, FangshiSql, "id", "Name");
            //合同分类
            string FenleiSql = "select * from qp_crm_DataFile where type=17 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, FenleiSql, "id", "Name");
            //合同地点
            string DidianSql = "select * from qp_crm_KuFang ";
            // Takes every row of qp_crm_KuFang, with no ifdel filter as the two lists above have.
            list.Bind_DropDownList_kong(DropDidian, DidianSql, "id", "Name");
        }
        public void BindAttribute() {
            // readonly only stops typing in the browser; the values are still posted, and Button6
            // reads them.
            KaishiRi.Attributes.Add("readonly", "readonly");
            JieshuRi.Attributes.Add("readonly", "readonly");
            QyShijian.Attributes.Add("readonly", "readonly"); 
            KhName.Attributes.Add("readonly", "readonly");
            // Each button posts back only if its script function returns true.
            Button6.Attributes["onclick"] = "javascript:return chknull();";
            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";
            Button12.Attributes["onclick"] = "javascript:return openfile();";
          
        }
        protected void Button4_Click(object sender, EventArgs e) {
            string Path = Server.MapPath("/Customer/File//");
            string fileFullName = string.Empty;
            string filename2 = string.Empty;
            // An empty upload does nothing and shows no message.
            if (uploadFile.PostedFile.ContentLength != 0) {
                string fileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                //定义上载文件后缀变量 
                string fileEx = System.IO.Path.GetExtension(fileName);
                // A file rejected by IsScriptFile is never saved, and the method returns before
                // any record is written.
                if (List.IsScriptFile(fileName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                //*****************生成随机数************************
                Random ran = new Random();
                string RandKey = ran.Next(10000).ToString();
                // The time parts are joined without zero-padding, so month 1 day 12 and month 11
                // day 2 both give "112"; the random suffix from 0 to 9999 keeps such names apart.
                filename2 = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString()
                        + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString() + RandKey;
                // Saved under the generated name with the original extension, so the user's file
                // name never reaches the disk path.
                uploadFile.PostedFile.SaveAs(Path + filename2 + fileEx);
                fileFullName = filename2 + fileEx;
                //保存信息进指定目录   
                List.Insertfile(fileName, "Customer/File/" + fileFullName + "", Number.Text);
                BindFjlbList();
            }
        }
        public void BindFjlbList() {
            //绑定附件类别
            string ViewLbName = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
            // The value of each item is the stored NewName and its text is Name.
            list.Bind_DropDownList_nothing(fjlb, ViewLbName, "NewName", "Name");
        }
        protected void Button6_Click(object sender, EventArgs e) {
            // int.Parse throws FormatException on a missing or non-numeric id; the ownership
            // filter turns an update of someone else's contract into zero changed rows.
            string SqlUpdate = "Update qp_crm_HeTong   Set KhId='" + List.GetFormatStr(KhId.Text) + "'" +
                               ",Zhuti='" + List.GetFormatStr(Zhuti.Text) + "'" +
                               ",Hetonghao='" + List.GetFormatStr(Hetonghao.Text) + "'" +
                               ",Fangshi='" + List.GetFormatStr(Fangshi.SelectedValue) + "'" +
                               ",Jine='" + List.GetFormatStr(Jine.Text) + "'" +
                               ",Fenlei='" + List.GetFormatStr(Fenlei.SelectedValue) + "'" +
                               ",Zhuangtai='" + List.GetFormatStr(Zhuangtai.Text) + "'" +
                               ",KaishiRi='" + List.GetFormatStr(KaishiRi.Text) + "'" +
                               ",JieshuRi='" + List.GetFormatStr(JieshuRi.Text) + "'" +
                               ",Didian='" + List.GetFormatStr(DropDidian.SelectedValue) + "'" +
                               ",QianYueKH='" + List.GetFormatStr(QianYueKH.Text) + "'" +
                               ",QianYueWF='" + List.GetFormatStr(QianYueWF.Text) + "'" +
                               ",QyShijian='" + List.GetFormatStr(QyShijian.Text) + "'" +
                               ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'" +
                               ",Zbnummber='" + List.GetFormatStr(TextZp.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'" + OwnCustomerSql();
            List.ExeSql(SqlUpdate, "@user", Convert.ToString(Session["username"]));
            // The log entry is written once the update call returns, using the title from the
            // form.
            List.InsertLog("修改合同[" + Zhuti.Text + "]", "我的合同");
            // Closes the window; on success the caller sees the alert first.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

        //同合同查看页：本人的或共享给本人的客户的合同
        private string OwnCustomerSql()
        {
            // A customer qualifies if the user owns it, or if Sharing is 2 and the user is in
            // either comma list. For @user 'u2' and list 'u1,u2,u3', ',u1,u2,u3,' contains ',u2,'.
            // The added commas stop 'u2' from matching 'u22'.
            return " and IfDel=0 and KhId in (select id from qp_crm_Customer where Username=@user or (CHARINDEX(','+@user+',',','+SharingUserZd+',') > 0 and Sharing=2) or (CHARINDEX(','+@user+',',','+SharingUserKx+',') > 0 and Sharing=2))";
        }
    }
}
