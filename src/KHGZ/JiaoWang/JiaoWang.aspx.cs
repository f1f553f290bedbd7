/*
 * Lists qp_crm_JiaoWang rows joined to qp_crm_Customer and binds them to GridView1, restricted to
 * rows whose customer has IfDel=0 and belongs to the session's username. Each rebind (first load,
 * search, sort, paging, go-to-page, delete) goes through DataBindToGridview, which joins three
 * strings: the base query, the filter clauses from CreateMidSql, and the ORDER BY text kept in
 * ViewState["SortText"]. The pager LinkButtons carry their target 1-based page number in
 * CommandName, and PagerButtonClick reads it back. Row actions collect ids from the checked rows,
 * then either delete them or redirect with them in the query string.
 */
namespace mivetia.KHGZ.JiaoWang 
{
	using ixvetro.Public;
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
    using System.Web.SessionState;

	/// <summary>
	/// JiaoWang 的摘要说明。
	/// </summary>
	public class JiaoWang : System.Web.UI.Page 
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Button AddData;
		protected System.Web.UI.WebControls.Button ShowData;
		protected System.Web.UI.WebControls.Button UpdateData;
		protected System.Web.UI.WebControls.Button DelData;
		protected System.Web.UI.WebControls.TextBox Zhuti;
		protected System.Web.UI.WebControls.TextBox KhName;
		protected System.Web.UI.WebControls.TextBox Starttime;
		protected System.Web.UI.WebControls.TextBox Endtime;
		protected System.Web.UI.WebControls.Button SearchData;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.GridView GridView1;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.TextBox GoPage;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label CountsLabel;
		protected System.Web.UI.WebControls.Label CurrentlyPageLabel;
		protected System.Web.UI.WebControls.Label AllPageLabel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortText;
		protected System.Web.UI.WebControls.TextBox KhId;

		/// <summary>
		/// Every query, count, log entry and QuanXianVis call on this page goes through this single
		/// Db instance.
		/// </summary>
		Db List = new Db();
        private BindDrowDownList list = null;
		#region CreateMidSql
		/// <summary>
		/// Returns an empty string when no filter box is filled, so the base WHERE stands alone.
		/// Each clause starts with " and " so it can be appended straight after the base query's
		/// WHERE. For example, with only Zhuti filled, the result is one " and A.Zhuti like '%…%'"
		/// clause around the GetFormatStr output.
		/// </summary>
		public string CreateMidSql()
		{
			string mid = string.Empty;
			if(Zhuti.Text!="")
			{
				mid += " and A.Zhuti like '%"+List.GetFormatStr(Zhuti.Text)+"%'";
			}
			if(KhId.Text!="")
			{
				mid += " and A.KhId = '"+List.GetFormatStr(KhId.Text)+"'";
			}
			// Applies only when both date boxes are filled. Besides the BETWEEN range,
			// datediff(dd,…)=0 matches any Shijian on the same calendar day as either bound. A
			// time-stamped Shijian later in the day of Endtime is therefore still included.
			if(Starttime.Text!=""&&Endtime.Text!="")
			{
				mid += " and ((Shijian between '"+List.GetFormatStr(Starttime.Text)+"'and  '"+List.GetFormatStr(Endtime.Text)+"') or datediff(dd,Shijian,'"+List.GetFormatStr(Starttime.Text)+"')=0 or datediff(dd,Shijian,'"+List.GetFormatStr(Endtime.Text)+"')=0)";
			}
			return mid;
		}
		#endregion

		#region SortClause
		/// <summary>
		/// Convert.ToString turns a missing ViewState entry into "", so the query is then built
		/// with no ORDER BY.
		/// </summary>
		private string SortClause()
		{
			return Convert.ToString(ViewState["SortText"]);
		}
		#endregion

		#region Page_Load
		/// <summary>
		/// If Session["username"] is missing, Response.End stops the request after the alert script
		/// is written. On the first GET, attributes are set, the sort is seeded, the grid is bound
		/// and permissions are applied. Postbacks leave rebinding to the event handlers.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            list = new BindDrowDownList(List);
			if(Session["username"]==null)
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				Response.End();
			}
			else
			{
				if(!Page.IsPostBack)
				{
                    BindAttribute();
					// Seeds the stored sort from the hidden SortText field, so SortClause returns
					// whatever that field holds on the first request.
					ViewState["SortText"] = SortText.Value;
					DataBindToGridview(SortClause(),CreateMidSql());
                    Bindquanxian();
				}
			}
		}
		#endregion

        #region Bindquanxian
        /// <summary>
        /// Each action button is passed to QuanXianVis with its own code and the Session["perstr"]
        /// string. That session value must be set, because ToString is called on it directly.
        /// </summary>
        public void Bindquanxian()
        {
            List.QuanXianVis(this.AddData, "bbbb2b", Session["perstr"].ToString());
            List.QuanXianVis(this.UpdateData, "bbbb2d", Session["perstr"].ToString());
            List.QuanXianVis(this.ShowData , "bbbb2c", Session["perstr"].ToString());
            List.QuanXianVis(this.DelData, "bbbb2e", Session["perstr"].ToString());
        }
        #endregion

        #region BindAttribute
        /// <summary>
        /// Called only on the first GET; WebControl attributes are kept in view state, so they
        /// survive later postbacks. Each onclick returns the result of a client function, and a
        /// false return cancels the postback. Pressing Enter in Zhuti clicks SearchData instead of
        /// submitting the form.
        /// </summary>
        public void BindAttribute()
        {
            KhName.Attributes.Add("readonly", "readonly");
            Starttime.Attributes.Add("readonly", "readonly");
            Endtime.Attributes.Add("readonly", "readonly");
            Zhuti.Attributes["onkeydown"] = "if (event.keyCode==13) { document.all.SearchData.click(); return false;}";
            SearchData.Attributes["onclick"] = "javascript:return showwait();";
            AddData.Attributes["onclick"] = "javascript:return showwait();";
            UpdateData.Attributes["onclick"] = "javascript:return updatecheck();";
            DelData.Attributes["onclick"] = "javascript:return delcheck();";
            ShowData.Attributes["onclick"] = "javascript:return updatecheck();";
            btnFirst.Attributes["onclick"] = "javascript:return showwait();";
            btnPrev.Attributes["onclick"] = "javascript:return showwait();";
            btnNext.Attributes["onclick"] = "javascript:return showwait();";
            btnLast.Attributes["onclick"] = "javascript:return showwait();";
            Button1.Attributes["onclick"] = "javascript:return chkyema();";
        }
        #endregion

		#region 将数据绑定到Gridview控件上
		/// <summary>
		/// The count query repeats the same join and filter but has no sort, so CountsLabel shows
		/// the filtered total across all pages. The page labels come from the GridView's own
		/// PageCount and PageIndex after binding.
		/// </summary>
		public void DataBindToGridview(string Sqlsort,string SqlCreate)
		{
			string strcmd = "select A.Username as AUsername,A.Realname as ARealname,A.id,A.KhId,A.Lxr,A.Zhuti,A.Shijian,A.CyName,C.ZhuJiJc as KhName from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"'";
			string strSql = strcmd + SqlCreate;
			string strcmd1 = ""+strSql+" "+Sqlsort+"";
			GridView1.DataSource = List.GetGrid_Pages_not(strcmd1);
			GridView1.DataBind();
			// page
			string fromcmd = "select count(A.id) from [qp_crm_JiaoWang] as [A] inner join [qp_crm_Customer] as [C] on [A].[KhId] = [C].id where C.IfDel=0 and C.Username='"+List.GetFormatStr(Convert.ToString(Session["username"]))+"'";
			string strSql1 = fromcmd + SqlCreate;
			CountsLabel.Text = "" + List.GetCount(strSql1) + "";
			AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
			CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);
			btnFirst.CommandName = "1";
			// CommandName holds a 1-based page number. For example, with PageIndex 2 of 5 pages,
			// Prev gets "2", Next gets "4" and Last gets "5". On the first page Prev stays "1",
			// and with a single page Next is "1".
			btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
			btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : Convert.ToString(GridView1.PageIndex + 2);
			btnLast.CommandName = GridView1.PageCount.ToString();
		}
		#endregion
		
		#region 列表显示数据
		protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			DataControlRowType rowType = e.Row.RowType;
			if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
			}
		}
		#endregion

		#region CheckCbxDel
		/// <summary>
		/// Starts from "0" rather than "", so the empty-string branch is never taken. The result is
		/// "0" followed by ",id" for each checked row: checked ids 7 and 9 give "0,7,9", and no
		/// checked rows give "0". The delete's IN list therefore always has at least one entry.
		/// </summary>
		private string CheckCbxDel()
		{
			string stra="0";
			for(int i=0;i<GridView1.Rows.Count;i++)
			{
				GridViewRow row=GridView1.Rows[i];
				CheckBox cbs=(CheckBox)row.FindControl("CheckSelect");
				Label labVis=(Label)row.FindControl("LabVisible");

				if(cbs.Checked==true)
				{
					if(stra=="")
					{
						stra=labVis.Text.ToString();
					}
					else
					{
						stra=stra+","+labVis.Text.ToString();
					}
				}
			}
			return stra;
		}
		#endregion

        #region CheckCbxNameDel
        /// <summary>
        /// Joins the LabNameVisible text of the checked rows with commas, giving "" when nothing is
        /// checked.
        /// </summary>
        private string CheckCbxNameDel()
        {
            string strArry = "";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbs = (CheckBox)row.FindControl("CheckSelect");
                Label labNameVis = (Label)row.FindControl("LabNameVisible");

                if (cbs.Checked == true)
                {
                    if (strArry == "")
                    {
                        strArry = labNameVis.Text.ToString();
                    }
                    else
                    {
                        strArry = strArry + "," + labNameVis.Text.ToString();
                    }
                }
            }
            return strArry;
        }
        #endregion

        #region CheckCbxUpdate
        /// <summary>
        /// Same walk as CheckCbxDel but starting from "". Checked ids 7 and 9 give "7,9", and no
        /// checked rows give an empty string.
        /// </summary>
        private string CheckCbxUpdate()
        {
            string strArry = "";
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                GridViewRow row = GridView1.Rows[i];
                CheckBox cbs = (CheckBox)row.FindControl("CheckSelect");
                Label labVis = (Label)row.FindControl("LabVisible");

                if (cbs.Checked == true)
                {
                    if (strArry == "")
                    {
                        strArry = labVis.Text.ToString();
                    }
                    else
                    {
                        strArry = strArry + "," + labVis.Text.ToString();
                    }
                }
            }
            return strArry;
        }
        #endregion

        #region GridView1_Sorting  排序
        /// <summary>
        /// Only sort expressions that match a column's SortExpression are accepted; anything else
        /// returns without rebinding.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
		{
			string Sqlsort="";
			bool known = false;
			foreach (DataControlField field in GridView1.Columns)
			{
				if (!string.IsNullOrEmpty(field.SortExpression) && field.SortExpression == e.SortExpression)
				{
					known = true;
				}
			}
			if (!known)
			{
				return;
			}
			// The direction is one shared toggle, not tracked per column. The first click stores "
			// desc", the next clears it, so clicking Shijian twice gives " order by Shijian desc"
			// and then " order by Shijian". Switching to another column continues from the current
			// state.
			if(this.ViewState["SortDirection"] == null || this.ViewState["SortDirection"].ToString().CompareTo("") == 0)
			{
				this.ViewState["SortDirection"] = " desc";
			}
			else
			this.ViewState["SortDirection"] = "";
			Sqlsort ="" + " order by " + e.SortExpression + this.ViewState["SortDirection"];
            DataBindToGridview(Sqlsort, CreateMidSql());
			// Stored in both ViewState and the hidden field so that later paging and searches
			// reuse the same ordering.
			ViewState["SortText"] = Sqlsort;
			SortText.Value=Sqlsort;
		}
		#endregion
	
		#region 分页按钮---首页、上页 、下页、尾页
		/// <summary>
		/// The CommandName set in DataBindToGridview minus one becomes the zero-based PageIndex.
		/// Any exception during parsing or binding only shows an alert, and the grid is not
		/// rebound.
		/// </summary>
		protected void PagerButtonClick(object sender, System.EventArgs e)
		{
			try
			{
				GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
				DataBindToGridview(SortClause(), CreateMidSql());
			}
			catch
			{
				Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
			}
		}
		#endregion
		
		#region GO页码
		/// <summary>
		/// An empty box or the literal "0" triggers an alert, as does a number above PageCount;
		/// otherwise PageIndex is set. Text such as "00" or "-3" passes those checks but fails the
		/// 0..PageCount-1 range test, so the page stays unchanged. Non-numeric text throws in
		/// Convert.ToInt32 and lands in the catch block. Every path rebinds the grid.
		/// </summary>
		protected void Button1_Click1(object sender, System.EventArgs e)
		{
			try
			{
				int GoPageIndex;
				if (GoPage.Text.Trim().ToString()=="")
				{
					Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
				}
				else
				{
					if(GoPage.Text.Trim().ToString()=="0"||Convert.ToInt32(GoPage.Text.Trim().ToString())>GridView1.PageCount)
					{
						Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
					}
					else
					{
						if(GoPage.Text.Trim()!="")
						{
							GoPageIndex=int.Parse(GoPage.Text.Trim())-1;
							if(GoPageIndex>=0&&GoPageIndex<GridView1.PageCount)
							{
								GridView1.PageIndex=GoPageIndex;
							}
						}
					}
				}
				DataBindToGridview(SortClause(),CreateMidSql());
			}
			catch 
			{
				DataBindToGridview(SortClause(),CreateMidSql());
				Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
			}
		}
		#endregion

        #region SearchData_Click
        /// <summary>
        /// Rebinds with the current filters and stored sort; PageIndex is left as it was.
        /// </summary>
        protected void SearchData_Click(object sender, System.EventArgs e)
		{
			DataBindToGridview(SortClause(),CreateMidSql());
		}
		#endregion

		#region DelData_Click
		/// <summary>
		/// Deletes every checked id. With nothing checked the statement runs with IN (0), then the
		/// log entry is written and the grid is rebound.
		/// </summary>
		protected void DelData_Click(object sender, System.EventArgs e)
		{
			string arry=CheckCbxDel();
			string Sql="  Delete from qp_crm_JiaoWang  where ID in ("+ arry +")";
			List.ExeSql(Sql);			
			List.InsertLog("删除交往记录","交往记录");
			DataBindToGridview(SortClause(),CreateMidSql());
		}
		#endregion

		#region AddData_Click
		protected void AddData_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("JiaoWang_add.aspx");
		}
		#endregion
		
		#region ShowData_Click
		protected void ShowData_Click(object sender, System.EventArgs e)
		{
			// The id parameter receives every checked id joined by commas, or "" when none is
			// checked.
			Response.Redirect("JiaoWang_show.aspx?id="+CheckCbxUpdate()+"");	
		}
		#endregion

		#region UpdateData_Click
		protected void UpdateData_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("JiaoWang_update.aspx?id="+CheckCbxUpdate()+"");	
		}
		#endregion

		#region  Button2_Click
		protected void Button2_Click(object sender, System.EventArgs e)
		{
			// Redirecting to a fresh GET discards the filters, stored sort and page index.
			Response.Redirect("JiaoWang.aspx");
		}
		#endregion
	}
}
