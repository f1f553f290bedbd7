/*
 * Edits one contract row in qp_crm_HeTong and manages the files attached to it. Page_Load sends
 * users without a session back to the login frame. On the first load it fills the dropdowns, sets
 * client handlers, and loads the row chosen by the query-string id under the OwnHeTongSql filter.
 * On every load it rebinds the attachment list, which is keyed by the contract's Number field.
 * Uploads save the file under the page's File folder with a generated name and register it against
 * that Number. Saving writes all fields back under the same ownership filter and adds a log entry.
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


namespace mivetia.HTDD.HeTong
{
	public partial class MyHeTong_update : System.Web.UI.Page
	{
		Db List=new Db();
		BindDrowDownList list = null;
	    protected void Page_Load(object sender, EventArgs e)
	    {
		    // list wraps List and fills every dropdown on the page, so it must exist before
		    // BindDroList and BindFjlbList run.
		    list=new BindDrowDownList(List);
	      if(Session["username"]==null)                       //判断用户是否已经登陆
	        {
		        Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
		        // Response.End stops the request, so nothing below runs without a session.
		        Response.End();
	        }
		   else
		   {
		   if(!this.Page.IsPostBack)
			  {
			    // Dropdowns are filled before the row is read because SelectedValue can only pick
			    // an item that is already bound.
			    BindDroList();
			    BindAttribute();
			      // For a non-admin user the filter also skips deleted contracts and contracts
			      // whose customer belongs to another user, so such an id leaves the form empty.
			      string sql="select * from qp_crm_HeTong  where id='"+List.GetFormatStr(Request.QueryString["id"])+"'"+OwnHeTongSql();
				   SqlDataReader dr=List.GetList(sql, "@user", Convert.ToString(Session["username"]));
				   if(dr!=null&&dr.Read())
				      { 
				         // Number links the contract to its attachments: the upload and the
				         // attachment list both key on this text.
				         Number.Text=dr["Number"].ToString();
				         KhId.Text=dr["KhId"].ToString(); 
				         // KhName only shows the customer's name; KhId keeps the raw id that
				         // Button6_Click writes back.
				         KhName.Text = List.TypeCode("qp_crm_Customer",dr["KhId"].ToString()); 
				         Zhuti.Text=dr["Zhuti"].ToString(); 
				         Hetonghao.Text=dr["Hetonghao"].ToString(); 
				         Fangshi.SelectedValue = dr["Fangshi"].ToString();  
				         Jine.Text=dr["Jine"].ToString(); 
				         Fenlei.SelectedValue = dr["Fenlei"].ToString();  
				         Zhuangtai.SelectedValue = dr["Zhuangtai"].ToString();  
				         // A stored date that DateTime.Parse cannot read throws here; the three
				         // dates are shown in short date form.
				         KaishiRi.Text=System.DateTime.Parse(dr["KaishiRi"].ToString()).ToShortDateString() ; 
				         JieshuRi.Text=System.DateTime.Parse(dr["JieshuRi"].ToString()).ToShortDateString() ; 
				         QyShijian.Text=System.DateTime.Parse(dr["QyShijian"].ToString()).ToShortDateString() ; 
				         QianYueKH.Text=dr["QianYueKH"].ToString(); 
				         QianYueWF.Text=dr["QianYueWF"].ToString(); 
				         Beizhu.Text=dr["Beizhu"].ToString(); 
				         DropDidian.SelectedValue = dr["Didian"].ToString(); 
				      }
				     if (dr != null)  //判断DataReader 是否为空
                    { 
                         dr.Close();
                    }
			   }
			    // This runs on postbacks as well, using Number.Text as posted back from the form.
			    BindFjlbList();
		   }

	   }  
	    public void BindDroList()
        {
        //归档人
	         string sql="select realname from qp_crm_Username where  1=1";
            // Real names serve as both the value and the text of each item.
            list.Bind_DropDownList_kong(normalcontent,sql,"realname","realname");
        //付款方式
            string sql1 = "select * from qp_crm_DataFile where type=31 and ifdel=0";
            list.Bind_DropDownList_kong(Fangshi, sql1, "id", "Name");
        //合同分类
            string sql2 = "select * from qp_crm_DataFile where type=17 and ifdel=0";
            list.Bind_DropDownList_kong(Fenlei, sql2, "id", "Name");
        //签约地点
            string sql3 = "select * from qp_crm_KuFang where ifdel=0";
            // The signing-place list comes from qp_crm_KuFang, filtered to rows not marked
            // deleted.
            list.Bind_DropDownList_kong(DropDidian, sql3, "id", "Name");
        }
	    public void BindAttribute()
	    {
	         KaishiRi.Attributes.Add("readonly", "readonly");
	         JieshuRi.Attributes.Add("readonly", "readonly");
	         QyShijian.Attributes.Add("readonly", "readonly");
	         KhName.Attributes.Add("readonly", "readonly");
	        Button6.Attributes["onclick"] = "javascript:return chknull();";
	        Button2.Attributes["onclick"] = "javascript:return showwait();";
	        // If a client handler returns false, the browser cancels the postback for that
	        // control.
	        Button4.Attributes["onclick"] = "javascript:return checkForm();";
	        Button3.Attributes["onclick"] = "javascript:return delfj();";
	        Button12.Attributes["onclick"] = "javascript:return openfile();";
	    }
        protected void Button4_Click(object sender, EventArgs e)  //上传附件
        {
            string SavePath = Server.MapPath("File/"); 
            string FileName=string.Empty;
            string NewName=string.Empty;
            // A post with no file has zero length and does nothing.
            if (uploadFile.PostedFile.ContentLength != 0)
            { 
                string Name = System.IO.Path.GetFileName(uploadFile.PostedFile.FileName);
                // City holds the extension with its dot, such as ".pdf", and is put back onto the
                // generated name.
                string City = System.IO.Path.GetExtension(Name);
                // The check uses the original client file name; a rejected file is never saved.
                if (List.IsScriptFile(Name))
                {
                    Response.Write("<script language=javascript>alert('不允许上传该类型的文件！');</script>");
                    return;
                }
                System.Random ran = new Random();
                string ran1 = ran.Next(10000).ToString();
                // Date parts are not zero-padded, so month 1 with day 12 and month 11 with day 2
                // both give "112"; the added random number from 0 to 9999 lowers the chance of two
                // equal names.
                NewName = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString()
                        + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Hour.ToString()
                        + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString()
                        + System.DateTime.Now.Millisecond.ToString() + ran1;
                uploadFile.PostedFile.SaveAs(SavePath + NewName + City);
                FileName = NewName + City; 
                // The stored path is relative to the site root, while SaveAs used the physical
                // path of the same folder.
                List.Insertfile(Name,"HTDD/HeTong/File/"+FileName+"",Number.Text);
	            // The list is rebound at once so the new file shows up in the same response.
	            BindFjlbList();
            }
        }
        public void BindFjlbList()
        { 
            string sql="select * from qp_crm_fileupload where KeyField='" + List.GetFormatStr(Number.Text) + "'";
        	// Each item's value is the stored NewName and its text is the original file name.
        	list.Bind_DropDownList_nothing(fjlb, sql, "NewName", "Name");
        }
       protected void Button2_Click(object sender, EventArgs e)
        {
	        Response.Redirect("HeTong.aspx");
        }
	    protected void Button6_Click(object sender, EventArgs e)
	    {
		    string Didian=List.GetFormatStr(DropDidian.SelectedValue);
		    // The query-string id goes through int.Parse, so a missing or non-numeric id throws
		    // before any update.
		    string sql = "Update qp_crm_HeTong   Set KhId='" + List.GetFormatStr(KhId.Text) + "',Zhuti='" + List.GetFormatStr(Zhuti.Text) + "'," +
					    "Hetonghao='" + List.GetFormatStr(Hetonghao.Text) + "',Fangshi='" + List.GetFormatStr(Fangshi.SelectedValue) + "',Jine='" + List.GetFormatStr(Jine.Text) + "'," +
					    "Fenlei='" + List.GetFormatStr(Fenlei.SelectedValue) + "',Zhuangtai='"+ List.GetFormatStr(Zhuangtai.SelectedValue) + "',KaishiRi='"+ List.GetFormatStr(KaishiRi.Text) + "'," +
					    "JieshuRi='" + List.GetFormatStr(JieshuRi.Text) + "',Didian='" + Didian + "',QianYueKH='" + List.GetFormatStr(QianYueKH.Text) + "'," +
					    "QianYueWF='" + List.GetFormatStr(QianYueWF.Text) + "',QyShijian='" + List.GetFormatStr(QyShijian.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'" +
					    "  where id='" + int.Parse(Request.QueryString["id"]) + "'" + OwnHeTongSql();

		    List.ExeSql(sql, "@user", Convert.ToString(Session["username"]));
		    // The log entry and success alert follow whatever number of rows the update changed.
		    List.InsertLog("修改合同[" + Zhuti.Text + "]", "我的合同");
		    Response.Write("<script language=javascript>alert('提交成功！');window.location.href='HeTong.aspx'</script>");
	    }

	    //同合同列表：客户属于本人的合同，admin看全部
	    private string OwnHeTongSql()
	    {
		    // Equals is true only when the session holds exactly the string "admin"; a null
		    // session gives false.
		    if ("admin".Equals(Session["username"]))
		    {
			    return "";
		    }
		    // A contract qualifies when it is not deleted and its customer is not deleted and has
		    // Username equal to @user; admin gets no extra condition, so deleted contracts also
		    // load for that user.
		    return " and IfDel=0 and KhId in (select id from qp_crm_Customer where IfDel=0 and Username=@user)";
	    }
	}
}
