/*
 * Edits one outbound stock record in qp_crm_ChuKu and shows its detail rows from qp_crm_ChuKuMx.
 * Page_Load sends users without a session back to the login frame. On the first load it fills the
 * warehouse dropdown and the form from the record whose id is in the query string, and keeps that
 * record's id in ViewState. On every load, postbacks included, it rebinds the detail grid for that
 * id. Deleting a detail row and saving the header both repeat the ownership filter from
 * OwnChuKuSql, so a non-admin user can only change records tied to their own customers.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ixvetro.Public;


namespace mivetia.HTDD.Chuku
{
	public partial class Chuku_update : System.Web.UI.Page
	{
		/// <summary>
		/// List runs every query on this page; list is built from it in Page_Load on each request.
		/// </summary>
		Db List=new Db();
	    BindDrowDownList list = null;
	    protected void Page_Load(object sender, EventArgs e)
	    {
		    list=new BindDrowDownList(List);
              if(Session["username"]==null)                       //判断用户是否已经登陆
              {
                // Response.End stops the request here, so no load logic or event handler runs
                // without a session.
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
              }
		     else
		    {
		        if(!this.Page.IsPostBack)
			    {
			        BindAttribute();
			          string sql="select * from qp_crm_KuFang";
		          list.Bind_DropDownList_kong(CkId,sql,"id","Name");
			         // The ownership clause is appended to the id match, so for a non-admin user
			         // an id belonging to another user's customer matches no row and the form
			         // stays empty.
			         string sql1="select * from qp_crm_ChuKu  where id='"+List.GetFormatStr(Request.QueryString["id"])+"'"+OwnChuKuSql();
				   // The session username is passed with the "@user" name that the clause from
				   // OwnChuKuSql refers to.
				   SqlDataReader dr=List.GetList(sql1, "@user", Convert.ToString(Session["username"]));
				   if(dr!=null&&dr.Read())
				      {
				         Biaoti.Text=dr["Biaoti"].ToString(); 
				         HtDdName.Text=List.TypeCodecrm("Zhuti","qp_crm_HeTong",dr["HtDd"].ToString());
				         HtDd.Text=dr["HtDd"].ToString(); 
				         this.ViewState["CkId"]  =dr["CkId"].ToString();
				         // The grid and its deletes on later postbacks use this stored id, taken
				         // from the matched row rather than from the query string.
				         this.ViewState["id"]=dr["id"].ToString();
				         Riqi.Text=System.DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString() ; 
				         // The warehouse items must already be bound, which is why the dropdown is
				         // filled before the record is read.
				         CkId.SelectedValue = dr["CkId"].ToString();  
				         Beizhu.Text=dr["Beizhu"].ToString();		
				      }
				     // The reader is closed whether or not a row was found.
				     if (dr != null)  //判断DataReader 是否为空
                    { 
                         dr.Close();
                    }
			   }
		     // Rebinding on postbacks too keeps the grid current after a delete or an edit made in
		     // the detail dialog.
		     DataBindToGridview("order by id desc"); 
		    }
	    }
	    
	       public void BindAttribute()
	{
		HtDdName.Attributes.Add("readonly", "readonly");
		Riqi.Attributes.Add("readonly", "readonly");
		// If a client handler returns false, the browser cancels the postback for that control.
		LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
		Button1.Attributes["onclick"] = "javascript:return chknull();";
		Button2.Attributes["onclick"] = "javascript:return showwait();";
	}
    public void DataBindToGridview(string Sqlsort)
        {
		    // Detail rows are joined to qp_crm_ChangPin on CpId to show the product name, and are
		    // filtered by the parent id kept in ViewState.
		    string sqlp="select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='"+List.GetFormatStr(Convert.ToString(ViewState["id"]))+"'";
		    GridView1.DataSource = List.GetGrid_Pages_not(sqlp);
              GridView1.DataBind();
          }
	   protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)  //带有事件的程序
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                 LinkButton lb = (LinkButton)e.Row.FindControl("ShanChu");
                lb.Enabled = true;
                // The confirm prompt names the row by its first cell's text; choosing Cancel stops
                // the delete postback.
                lb.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");
                LinkButton lb1 = (LinkButton)e.Row.FindControl("XiuGai");
                lb1.Enabled = true;
                // The random tmp value makes each dialog URL different, so the detail editor is
                // fetched again rather than reused.
                lb1.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('ChuKuMx_update.aspx?tmp=' + num + '&id=" + lb1.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");
            }
        }
        protected void GridView1_RowCommand(Object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                // A non-numeric argument throws here, before any SQL is built.
                int id = Convert.ToInt32(e.CommandArgument);
                // The subquery limits the delete to rows whose parent passes OwnChuKuSql; "1=1"
                // lets the clause start with " and", and for admin nothing is added, so every
                // parent qualifies.
                string sql = "delete from qp_crm_ChuKuMx where id='" + id + "' and Keyid in (select id from qp_crm_ChuKu where 1=1" + OwnChuKuSql() + ")";
                List.ExeSql(sql, "@user", Convert.ToString(Session["username"]));
                DataBindToGridview("order by id desc");
            }

        }
	    protected void Button1_Click(object sender, EventArgs e)
	    {
		    // The query-string id goes through int.Parse, so a missing or non-numeric id throws
		    // before the update runs.
		    string sql = "Update qp_crm_ChuKu  Set  HtDd='" + List.GetFormatStr(HtDd.Text) + "',Biaoti='" + List.GetFormatStr(Biaoti.Text) + "',Riqi='" + List.GetFormatStr(Riqi.Text) + "',CkId='" + List.GetFormatStr(CkId.SelectedValue) + "'" +
				    ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'" + OwnChuKuSql();
		    List.ExeSql(sql, "@user", Convert.ToString(Session["username"]));
		    // The success alert is shown whatever number of rows the update changed.
		    Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChuKu.aspx'</script>");
	    }
	    

	    protected void Button2_Click(object sender, EventArgs e)
        {
	        Response.Redirect("ChuKu.aspx");
        }

	    //同出库单列表：客户属于本人的出库单，admin看全部
	    private string OwnChuKuSql()
	    {
		    // The object overload of Equals is true only when the session holds exactly the string
		    // "admin"; a null session gives false.
		    if ("admin".Equals(Session["username"]))
		    {
			    return "";
		    }
		    // A record qualifies only when its HtDd is a contract whose customer is not deleted
		    // and has Username equal to @user.
		    return " and HtDd in (select D.id from [qp_crm_HeTong] as [D] inner join [qp_crm_Customer] as [C] on [D].[KhId] = [C].id where C.IfDel=0 and C.Username=@user)";
	    }
	}
}
