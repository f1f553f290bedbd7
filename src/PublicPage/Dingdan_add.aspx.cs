/*
 * Adds a purchase record for the supplier whose id arrives in the "id" query string. The first
 * load fills the supplier name, today's date, the session realname as signer and the dropdowns,
 * and generates Number from the current time plus a random value. Attachments uploaded with
 * Button4 are saved under /CGGL/CaiGou/File/ and recorded with Number as their key, and fjlb lists
 * them. Button6 inserts the record with the same Number, which ties the attachments to it. Number
 * is only generated on the first load, so it must survive postbacks in its text box for that link
 * to hold.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace mivetia.PublicPage
{
	public class Dingdan_add : System.Web.UI.Page
	{
		protected HtmlHead Head1;
		protected HtmlForm form1;
		protected Label KhName;
		protected TextBox Zhuti;
		protected TextBox Danhao;
		protected TextBox Jine;
		protected DropDownList Fenlei;
		protected TextBox Riqi;
		protected RadioButtonList Zhuangtai;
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
		protected TextBox GysId;
		protected TextBox Number;

		#region Properties

		private  ixvetro.Public.Db List=new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
		#endregion

	
		protected void Page_Load(object sender, EventArgs e)
		{
            list = new ixvetro.Public.BindDrowDownList(List);
			// An expired session is caught before anything reads Session values; Response.End
			// stops the rest of the page.
			if (Session["username"]==null)
			{
				Response.Write ("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				Response.End();
				return;
			}

			if (!this.Page.IsPostBack)	
			{
				
				KhName.Text =  List.TypeCodecrm("Mingcheng","qp_crm_GongyinShang",Request.QueryString["id"].ToString());
                GysId.Text = Request.QueryString["id"].ToString();

				BindDroList();
				BindAttribute();

				Riqi.Text=DateTime.Now.ToShortDateString();
				QianYueWF.Text=Session["realname"].ToString(); 

                Random r_object = new Random();
                string s_result = r_object.Next(10000).ToString();

                // The date and time parts are not zero-padded, so month 1 with day 12 and month 11
                // with day 2 both give "112". The random 0–9999 suffix is then appended.
                Number.Text = "" + DateTime.Now.Year.ToString() + "" + DateTime.Now.Month.ToString() + "" + DateTime.Now.Day.ToString() + "" + DateTime.Now.Hour.ToString() + "" + DateTime.Now.Minute.ToString() + "" + DateTime.Now.Second.ToString() + "" + DateTime.Now.Millisecond.ToString() + "" + s_result + "";
			}

            // Rebound on every request so the list shows all uploads made under the current
            // Number.
            BindFjlbList();
		}

        public void BindDroList()
        {
            string sql = "select realname from qp_crm_Username where  1=1";
            list.Bind_DropDownList_kong(normalcontent, sql, "realname", "realname");

            sql = "select * from qp_crm_DataFile where type=34 and ifdel=0";
            // The category list is filled from DataFile rows of type 34; its value is the row id,
            // which is what gets stored.
            list.Bind_DropDownList_kong(Fenlei, sql, "id", "Name");
        }

		public void BindAttribute()
		{
			Riqi.Attributes.Add("readonly","readonly");

            // Each client function must return true for the postback to happen; returning false
            // cancels the click.
            Button6.Attributes["onclick"] = "javascript:return chknull();";

            Button4.Attributes["onclick"] = "javascript:return checkForm();";
            Button3.Attributes["onclick"] = "javascript:return delfj();";

            Button12.Attributes["onclick"] = "javascript:return openfile();";
		}

        protected void Button4_Click(object sender, EventArgs e)
        {
            string Path = Server.MapPath("/CGGL/CaiGou/File/");
            string strFile = string.Empty;
            string newfilename = string.Empty;

            // Does nothing when no file, or an empty file, was posted.
            if (uploadFile.PostedFile.ContentLength != 0)
            {
                string curFileName = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                string ext = System.IO.Path.GetExtension(curFileName);
                // A name that IsScriptFile rejects gets an alert and is not saved.
                if (List.IsScriptFile(curFileName))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                Random r_object2 = new Random();
                string s_result2 = r_object2.Next(10000).ToString();
                // The stored name uses the same timestamp-plus-random scheme and keeps the
                // original extension. The original name is kept separately as the display name.
                newfilename = ("" + DateTime.Now.Year.ToString() + "" + DateTime.Now.Month.ToString() + "" + DateTime.Now.Day.ToString() + "" + DateTime.Now.Hour.ToString() + "" + DateTime.Now.Minute.ToString() + "" + DateTime.Now.Second.ToString() + "" + DateTime.Now.Millisecond.ToString() + "" + s_result2 +"");
                uploadFile.PostedFile.SaveAs(Path + newfilename + ext);
                strFile = newfilename + ext;

                List.Insertfile(curFileName, "CGGL/CaiGou/File/" + strFile + "", Number.Text);
                BindFjlbList();
            }
        }


         public void BindFjlbList()
         {
             string sql = "select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
             list.Bind_DropDownList_nothing(fjlb, sql, "NewName", "Name");
         }

		protected void Button6_Click(object sender, EventArgs e)
		{
            // IfDel is written as '0' so the listing query's IfDel=0 filter includes the record.
            // Fenlei stores the selected category id and NowTimes the server's short date.
            string insertsql = "insert into qp_crm_CaiGou (Username,Realname,NowTimes,Number,Zhuti,GysId,Riqi,Danhao,Jine,Fenlei,QianYueKH,QianYueWF,Beizhu,Zhuangtai,IfDel) values ('" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(Number.Text) + "','" + List.GetFormatStr(Zhuti.Text) + "','" + List.GetFormatStr(GysId.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(Danhao.Text) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(Fenlei.SelectedValue) + "','" + List.GetFormatStr(QianYueKH.Text) + "','" + List.GetFormatStr(QianYueWF.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Zhuangtai.SelectedValue) + "','0')";
			List.ExeSql(insertsql);

			List.InsertLog("新增采购管理["+Zhuti.Text+"]","采购管理");

			// The window closes after the alert, so the form cannot be submitted again from the
			// same page.
			Response.Write ("<script language=javascript>alert('提交成功！');window.close()</script>");
		}

		public Dingdan_add()
		{
		}

	}
}
