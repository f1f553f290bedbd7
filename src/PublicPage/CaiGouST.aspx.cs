/*
 * Shows one qp_crm_CaiGou record, chosen by the query-string id, together with six grids of its
 * child rows. On the first GET, Page_Load wires the client-side add links with the id as a
 * JavaScript string literal, and passes each action control to QuanXianVis. It then fills the
 * labels from the record, or writes an alert and returns if no row is found. Every request that
 * gets past that check rebinds all six grids, filtered by A.CgId and ordered by A.id desc. The
 * RowDataBound handlers add hover scripts and per-row onclick calls built from each button's
 * CommandArgument. In four grids they show an action link only when the row's JfJL label reads
 * "1".
 */
namespace mivetia.PublicPage 
{
	using ixvetro.Public;
	using System;

	/// <summary>
	/// CaiGouST 的摘要说明。
	/// </summary>
	public class CaiGouST : System.Web.UI.Page 
    {
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Button UpdateData;
		protected System.Web.UI.WebControls.Button DelData;
		protected System.Web.UI.WebControls.Label GysName;
		protected System.Web.UI.WebControls.Label Zhuti;
		protected System.Web.UI.WebControls.Label Danhao;
		protected System.Web.UI.WebControls.Label Jine;
		protected System.Web.UI.WebControls.Label Fenlei;
		protected System.Web.UI.WebControls.Label Riqi;
		protected System.Web.UI.WebControls.Label Zhuangtai;
		protected System.Web.UI.WebControls.Label QianYueKH;
		protected System.Web.UI.WebControls.Label QianYueWF;
		protected System.Web.UI.WebControls.Label Beizhu;
		protected System.Web.UI.WebControls.Label fujian;
		protected System.Web.UI.WebControls.LinkButton AddJFJH;
		protected System.Web.UI.WebControls.GridView GridView1;
		protected System.Web.UI.WebControls.LinkButton AddHKJH;
		protected System.Web.UI.WebControls.GridView GridView3;
		protected System.Web.UI.WebControls.LinkButton AddJFJL;
		protected System.Web.UI.WebControls.GridView GridView2;
		protected System.Web.UI.WebControls.LinkButton AddHKJL;
		protected System.Web.UI.WebControls.GridView GridView4;
		protected System.Web.UI.WebControls.LinkButton AddKPJL;
		protected System.Web.UI.WebControls.GridView GridView5;
		protected System.Web.UI.WebControls.LinkButton AddCKJL;
		protected System.Web.UI.WebControls.GridView GridView6;
		protected System.Web.UI.WebControls.TextBox GysId;
		protected System.Web.UI.WebControls.TextBox Number;

		/// <summary>
		/// Each query, lookup, log entry and QuanXianVis call on this page goes through this single
		/// Db instance.
		/// </summary>
		Db List = new Db();
        private BindDrowDownList list = null;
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
					// Passing true makes JavaScriptStringEncode escape the id and wrap it in
					// double quotes, so each onclick becomes a call such as AddJFJH("…"). A
					// missing id encodes to "", an empty quoted literal.
					string jsId=System.Web.HttpUtility.JavaScriptStringEncode(Request.QueryString["id"],true);
					AddJFJH.Attributes["onclick"]="javascript:return AddJFJH("+jsId+");"; 
					AddJFJL.Attributes["onclick"]="javascript:return AddJFJL("+jsId+");"; 
					AddHKJH.Attributes["onclick"]="javascript:return AddHKJH("+jsId+");"; 
					AddHKJL.Attributes["onclick"]="javascript:return AddHKJL("+jsId+");"; 
					AddKPJL.Attributes["onclick"]="javascript:return AddKPJL("+jsId+");"; 
					AddCKJL.Attributes["onclick"]="javascript:return AddCKJL("+jsId+");"; 
                    List.QuanXianVis(this.UpdateData, "ffff5ac", Session["perstr"].ToString());
                    List.QuanXianVis(this.DelData, "ffff5ad", Session["perstr"].ToString());
                    List.QuanXianVis(this.AddJFJH, "ffff5ga", Session["perstr"].ToString());
                    List.QuanXianVis(this.AddJFJL, "ffff5ha", Session["perstr"].ToString());
                    List.QuanXianVis(this.AddHKJH, "ffff5ba", Session["perstr"].ToString());
                    List.QuanXianVis(this.AddHKJL, "ffff5ca", Session["perstr"].ToString());
                    List.QuanXianVis(this.AddKPJL, "ffff5da", Session["perstr"].ToString());
                    List.QuanXianVis(this.AddCKJL, "ffff5e", Session["perstr"].ToString());
					// GetList may return null, and the code checks for that before calling Read.
					string Sql="select * from qp_crm_CaiGou  where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";
					System.Data.SqlClient.SqlDataReader dr=List.GetList(Sql);
					// If the reader is null or has no row, the page writes an alert, closes the
					// window and returns. Because the return exits Page_Load, the grids are not
					// bound.
					if(dr!=null&&dr.Read())
					{
						Number.Text=dr["Number"].ToString();
						GysId.Text=dr["GysId"].ToString();
						GysName.Text=List.TypeCodecrm("Mingcheng","qp_crm_GongyinShang",dr["GysId"].ToString());
						Zhuti.Text=dr["Zhuti"].ToString();
						// DateTime.Parse throws on an empty or unparseable Riqi. The shown value
						// uses the current culture's short date format.
						Riqi.Text=DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
						Danhao.Text=dr["Danhao"].ToString();
						Jine.Text=dr["Jine"].ToString();
						Fenlei.Text=List.TypeCode("qp_crm_DataFile",dr["Fenlei"].ToString());
						// The chained Replace calls work on substrings, mapping codes 1, 2 and 3
						// to their texts. The inserted texts contain no digits, so later
						// replacements cannot alter them. For example, "2" becomes 结束, while any
						// other digit is left as it is.
						Zhuangtai.Text=dr["Zhuangtai"].ToString().Replace("1","执行中").Replace("2","结束").Replace("3","意外终止");
						QianYueKH.Text=dr["QianYueKH"].ToString();
						QianYueWF.Text=dr["QianYueWF"].ToString();
						Beizhu.Text=List.TbToLb(dr["Beizhu"].ToString());
					}
					else
					{
						if (dr != null) dr.Close();
						Response.Write("<script language=javascript>alert('未找到相关数据！');window.close()</script>");
						return;
					}
					// The reader is closed before GetFile runs, which receives the Number value
					// and the fujian label.
					if(dr!=null){dr.Close();}
					List.GetFile(Number.Text,fujian);
					// DelData's postback runs only when zx() returns true.
					DelData.Attributes.Add("onclick","javascript:return zx();");
				}
				// This call sits outside the IsPostBack check, so the grids are rebound on every
				// request, including postbacks.
				DataBindToGridview("order by A.id desc");
			}
		}
		/// <summary>
		/// All six queries share the same CgId filter and append Sqlsort at the end. With "order by
		/// A.id desc", each query ends in "A.CgId='…' order by A.id desc". Grids 1 and 2 put the
		/// CgId condition in the inner join's ON clause, which filters the same way as a WHERE. The
		/// inner joins to ChangPin, DataFile and KuFang drop any child row that has no matching
		/// CpId, Leixing or CkId.
		/// </summary>
		public void DataBindToGridview(string Sqlsort)
		{
			string strcmd = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id and A.CgId='"+List.GetFormatStr(Request.QueryString["id"])+"' "+Sqlsort+"";
			GridView1.DataSource = List.GetGrid_Pages_not(strcmd);
			GridView1.DataBind();
			
			string strcmd2 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Mingcheng as CpName from [qp_crm_CaiGouJF] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  and A.CgId='"+List.GetFormatStr(Request.QueryString["id"])+"' "+Sqlsort+"";
			GridView2.DataSource = List.GetGrid_Pages_not(strcmd2);
			GridView2.DataBind();	

			string strcmd3 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJH] as [A] where  A.CgId='"+List.GetFormatStr(Request.QueryString["id"])+"' "+Sqlsort+"";
			GridView3.DataSource = List.GetGrid_Pages_not(strcmd3);
			GridView3.DataBind();

			string strcmd4 = "select A.Username as AUsername,A.Realname as ARealname,A.* from [qp_crm_FuKuanJL] as [A]  where  A.CgId='"+List.GetFormatStr(Request.QueryString["id"])+"'  "+Sqlsort+"";
			GridView4.DataSource = List.GetGrid_Pages_not(strcmd4);
			GridView4.DataBind();

			string strcmd5 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as LeixingName from [qp_crm_Fapiao] as [A]  inner join [qp_crm_DataFile] as [B] on [A].[Leixing] = [B].id  where  A.CgId='"+List.GetFormatStr(Request.QueryString["id"])+"'  "+Sqlsort+"";
			GridView5.DataSource = List.GetGrid_Pages_not(strcmd5);
			GridView5.DataBind();

			string strcmd6 = "select A.Username as AUsername,A.Realname as ARealname,A.*,B.Name as CkName from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id  where A.CgId='"+List.GetFormatStr(Request.QueryString["id"])+"' "+Sqlsort+"";
			GridView6.DataSource = List.GetGrid_Pages_not(strcmd6);
			GridView6.DataBind();
		}
		/// <summary>
		/// The update page receives the same formatted id that was used to load this record.
		/// </summary>
		protected void UpdateData_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CaiGouST_update.aspx?id="+List.GetFormatStr(Request.QueryString["id"])+"");
		}

		/// <summary>
		/// Removes the qp_crm_CaiGou row for the current id. The log text uses Zhuti.Text, which
		/// still holds the value bound on the first GET because label text persists in view state.
		/// </summary>
		protected void DelData_Click(object sender, System.EventArgs e)
		{
			string Sql="  Delete from qp_crm_CaiGou  where id='"+List.GetFormatStr(Request.QueryString["id"])+"'";
			List.ExeSql(Sql);			
			List.InsertLog("删除采购订单["+Zhuti.Text+"]","采购订单");
			Response.Write("<script language=javascript>alert('删除成功！');window.close();</script>");
		}

		#region gridview1
		/// <summary>
		/// CommandArgument is inserted unquoted, so an argument of 15 yields ShowJFJH(15). JiaoFu
		/// is shown only when the row's JfJL label text is exactly "1".
		/// </summary>
		protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			System.Web.UI.WebControls.DataControlRowType rowType=e.Row.RowType;
			if(e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);"; 
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);"; 
			}
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				System.Web.UI.WebControls.LinkButton ChaKan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ChaKan");
				ChaKan.Attributes.Add("onclick","javascript:ShowJFJH("+ChaKan.CommandArgument+")");
				System.Web.UI.WebControls.LinkButton JiaoFu = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("JiaoFu");
				JiaoFu.Attributes.Add("onclick","javascript:JFJH_jl("+JiaoFu.CommandArgument+")");

				System.Web.UI.WebControls.Label JfJL = (System.Web.UI.WebControls.Label)e.Row.FindControl("JfJL");
				if(JfJL.Text=="1")
				{
					JiaoFu.Visible=true;
				}
				else
				{
					JiaoFu.Visible=false;
				}
			}			
		}
		#endregion

		#region gridview2
		/// <summary>
		/// Adds hover handlers to the header and data rows, plus a ShowJFJL call on each data row's
		/// ChaKan link.
		/// </summary>
		protected void GridView2_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			System.Web.UI.WebControls.DataControlRowType rowType=e.Row.RowType;
			if(e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);"; 
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);"; 
			}
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				System.Web.UI.WebControls.LinkButton ChaKan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ChaKan");
				ChaKan.Attributes.Add("onclick","javascript:ShowJFJL("+ChaKan.CommandArgument+")");
			}	
		}
		#endregion

		#region gridview3
		/// <summary>
		/// Works like the first grid's handler but uses ShowHKJH and HKJH_hk. The Huikuan link is
		/// visible only when JfJL reads "1".
		/// </summary>
		protected void GridView3_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			System.Web.UI.WebControls.DataControlRowType rowType=e.Row.RowType;
			if(e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);"; 
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);"; 
			}
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				System.Web.UI.WebControls.LinkButton ChaKan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ChaKan");
				ChaKan.Attributes.Add("onclick","javascript:ShowHKJH("+ChaKan.CommandArgument+")");
			
				System.Web.UI.WebControls.LinkButton Huikuan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("Huikuan");
				Huikuan.Attributes.Add("onclick","javascript:HKJH_hk("+Huikuan.CommandArgument+")");

				System.Web.UI.WebControls.Label JfJL = (System.Web.UI.WebControls.Label)e.Row.FindControl("JfJL");
				if(JfJL.Text=="1")
				{
					Huikuan.Visible=true;
				}
				else
				{
					Huikuan.Visible=false;
				}
			}			
		}
		#endregion

		#region gridview4
		/// <summary>
		/// The ChaKan link calls ShowHKJL and the JiaoFu link calls HKJL_CP, with JiaoFu shown only
		/// for JfJL "1".
		/// </summary>
		protected void GridView4_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			System.Web.UI.WebControls.DataControlRowType rowType=e.Row.RowType;
			if(e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);"; 
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);"; 
			}			
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				System.Web.UI.WebControls.LinkButton ChaKan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ChaKan");
				ChaKan.Attributes.Add("onclick","javascript:ShowHKJL("+ChaKan.CommandArgument+")");

				System.Web.UI.WebControls.LinkButton JiaoFu = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("JiaoFu");
				JiaoFu.Attributes.Add("onclick","javascript:HKJL_CP("+JiaoFu.CommandArgument+")");

				System.Web.UI.WebControls.Label JfJL = (System.Web.UI.WebControls.Label)e.Row.FindControl("JfJL");
				if(JfJL.Text=="1")
				{
					JiaoFu.Visible=true;
				}
				else
				{
					JiaoFu.Visible=false;
				}
			}			
		}		
		#endregion

		#region gridview5
		/// <summary>
		/// The ChaKan link calls ShowKPJL and the JiaoFu link calls KPJL_HK, under the same JfJL
		/// "1" visibility rule.
		/// </summary>
		protected void GridView5_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			System.Web.UI.WebControls.DataControlRowType rowType=e.Row.RowType;
			if(e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);"; 
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);"; 
			}	
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				System.Web.UI.WebControls.LinkButton ChaKan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ChaKan");
				ChaKan.Attributes.Add("onclick","javascript:ShowKPJL("+ChaKan.CommandArgument+")");

				System.Web.UI.WebControls.LinkButton JiaoFu = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("JiaoFu");
				JiaoFu.Attributes.Add("onclick","javascript:KPJL_HK("+JiaoFu.CommandArgument+")");

				System.Web.UI.WebControls.Label JfJL = (System.Web.UI.WebControls.Label)e.Row.FindControl("JfJL");
				if(JfJL.Text=="1")
				{
					JiaoFu.Visible=true;
				}
				else
				{
					JiaoFu.Visible=false;
				}
			}			
		}		
		#endregion

		#region gridview6
		/// <summary>
		/// Adds hover handlers and a ShowCKJL call on ChaKan; this grid has no conditional link.
		/// </summary>
		protected void GridView6_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			System.Web.UI.WebControls.DataControlRowType rowType=e.Row.RowType;
			if(e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);"; 
				e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);"; 
			}	
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				System.Web.UI.WebControls.LinkButton ChaKan = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ChaKan");
				ChaKan.Attributes.Add("onclick","javascript:ShowCKJL("+ChaKan.CommandArgument+")");
			}
		}
		#endregion
	}
}
