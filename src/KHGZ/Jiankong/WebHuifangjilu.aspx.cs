/*
 * Lists qp_crm_JiaoWang records with their type name in a paged GridView for a logged-in user,
 * filtered by person, type and a date range. Page_Load fills both filter lists on the first
 * request and binds the grid. The query, pager and go-to-page handlers all call DataBindToGridview
 * with the filter text from CreateMidSql, so changing page keeps the current filters. The grid is
 * bound only when the session's Realname is the literal 管理员; for any other user nothing is bound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace mivetia.KHGZ.Jiankong
{
	public partial class WebHuifangjilu : System.Web.UI.Page
	{
	    private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null; //创建一个下拉列表类变量

		protected void Page_Load(object sender, EventArgs e)
		{
			list = new ixvetro.Public.BindDrowDownList(List);

			if (!(Session["username"]==null) )
			{
                if (!Page.IsPostBack) //未局部更新部分
                {
                    //绑定人员下拉
                    string sql = "select * from qp_crm_Username ";
                    list.Bind_DropDownList_kong(DropRenyuan, sql, "Username", "Realname");

                    //设置对外交往类型
                    string sql3 = "select * from qp_crm_DataFile where type in (12) and ifdel=0 ";
                    list.Bind_DropDownList_kong(DropLeixing, sql3, "id", "name");

                    // This first bind runs after both lists are filled, so CreateMidSql reads
                    // their initial selections.
                    DataBindToGridview("", CreateMidSql());
                }
			}
			else
			{
				Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
				Response.End();
			}

		}
        
        //GridView数据绑定
        public void DataBindToGridview(string Sqlsort, string SqlCreate)
        {
            //只有管理员显示记录
            if (Convert.ToString(Session["Realname"]).Equals("管理员"))
            {
                //得到GridView的数据
                string sql = " select *,B.Name as Names from qp_crm_JiaoWang as A inner join qp_crm_DataFile as B on A.leixing=B.id where 1=1 " + SqlCreate;
                
                // The filter text is appended after where 1=1, which is why every clause
                // CreateMidSql produces starts with and.
                GridView1.DataSource = List.GetGrid_Pages_not(sql); //创建并初始化PagedDataSource对象 
                GridView1.DataBind();

                //统计条数
                string stattxt = " select count(*) from qp_crm_JiaoWang as A where 1=1 " + SqlCreate;
                CountsLabel.Text = "" + List.GetCount(stattxt) + "";
                AllPageLabel.Text = Convert.ToString(GridView1.PageCount);
                CurrentlyPageLabel.Text = Convert.ToString(GridView1.PageIndex + 1);

                //分页
                btnFirst.CommandName = "1";
                // The CommandNames hold 1-based page numbers for PagerButtonClick. For example,
                // with 5 pages and the third shown (PageIndex 2), Prev gets 2, Next gets 4, First
                // gets 1 and Last gets 5. On the first page Prev stays 1, and a single-page grid
                // gives Next 1.
                btnPrev.CommandName = GridView1.PageIndex == 0 ? "1" : GridView1.PageIndex.ToString();
                btnNext.CommandName = GridView1.PageCount == 1 ? GridView1.PageCount.ToString() : (GridView1.PageIndex + 2).ToString();
                btnLast.CommandName = GridView1.PageCount.ToString();
            }
            else
            {
            }
        }

		//创建SQL
		private string CreateMidSql()
		{
			// Each filter that is set adds one clause. For user u1 and type 5 the result is " and
			// A.Username='u1' and A.Leixing ='5'". With nothing set the string stays empty, so all
			// rows match.
			string midsql_ret="";
			
			//负责人
            if (!DropRenyuan.SelectedValue.Equals(""))
            {
                midsql_ret += " and A.Username='" + List.GetFormatStr(DropRenyuan.SelectedValue) + "'";
            }

            //交往类型
            if (!DropLeixing.SelectedValue.Equals(""))
            {
                midsql_ret += " and A.Leixing ='" + List.GetFormatStr(DropLeixing.SelectedValue) + "'";
            }

			//时间开始
			if (!Datekaishi.Text.Equals(""))
			{
                // Both date bounds compare A.Shijian with the text as typed, and both ends are
                // inclusive.
                midsql_ret += " and A.Shijian >='" + List.GetFormatStr(Datekaishi.Text) + "'";
			}

            //时间结束
            if (!Datejieshu.Text.Equals(""))
            {
                midsql_ret += " and A.Shijian <='" + List.GetFormatStr(Datejieshu.Text) + "'";
            }

            return midsql_ret;
        }
		
		//绑定控件属性
		public void BindAttribute()
		{
		}
		
		protected void Datekaishi_TextChanged(object sender, EventArgs e)
		{

		}
		
			
		//GridView每行创建时进行记录排序
		protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)	{
			//判断除标题外，其他行
				if (e.Row.RowIndex >= 0) {
					
				//排序ID
				e.Row.Cells[0].Text = (e.Row.RowIndex + 1) + "";
					
				} 
			
		}
		
		
		//GridView排序
		protected void GridView1_Sorting(object sender, GridViewSortEventArgs e) {
		}
		
		//页码定位
		protected void PagerButtonClick(Object sender, EventArgs e)
		{
			
			try
			{
				// CommandName is 1-based, so subtracting 1 gives the GridView's 0-based PageIndex.
				// A non-numeric name or a negative index ends in the catch and its alert.
				GridView1.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
                DataBindToGridview("", CreateMidSql());
			}
			catch
			{
				Response.Write("<script language='javascript'>alert('没有这么多页！');</script>");
			}
		}
		
		//页码跳转
		protected void Button1_Click1(object sender, EventArgs e)
		{
			try
			{
				// Empty input, 0 and numbers above PageCount only show an alert and keep the
				// current page. Non-numeric text throws in Convert.ToInt32 and lands in the catch,
				// which still rebinds. A negative number passes these checks but fails the range
				// test below, so the page stays as it was.
				if (GoPage.Text.Trim().ToString()=="")
				{
					Response.Write("<script language='javascript'>alert('页码不可以为空!');</script>");
				}
				else if (GoPage.Text.Trim().ToString() == "0" || Convert.ToInt32(GoPage.Text.Trim().ToString()) > GridView1.PageCount)
				{
					Response.Write("<script language='javascript'>alert('页码不是一个有效值!');</script>");
				}
				else
				{
					if (GoPage.Text.Trim() != "") 
					{
						int index = int.Parse(GoPage.Text.Trim()) - 1;
						if (index >= 0 && index < GridView1.PageCount) 
						{
							GridView1.PageIndex = index;
						}
					} 
				}
                // The grid is rebound on every path, including the alert branches, using the
                // current filter selections.
                DataBindToGridview("", CreateMidSql());
			}
			catch
			{
				DataBindToGridview("", CreateMidSql());
				Response.Write("<script language='javascript'>alert('请输入有效的页码字符！');</script>");
			}
		}

		//查询
		protected void Button2_Click(object sender, System.EventArgs e)
		{
			DataBindToGridview("", CreateMidSql());
		}
	}
}
