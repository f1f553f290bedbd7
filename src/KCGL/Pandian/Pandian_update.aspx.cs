/*
 * Edits a stock-count sheet: it loads the header for the query-string id into editable fields,
 * lists the sheet's detail rows with delete and modal-edit links, and writes the header back on
 * submit. Page_Load checks the session, on the first request wires client scripts, fills the
 * warehouse drop-down with the same user filter as the list page and loads the header, then binds
 * the detail grid on every request. Deleting a detail row touches only qp_crm_PandianMx, not stock
 * quantities.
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

namespace mivetia.KCGL.Pandian
{
    public partial class Pandian_update : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;


        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    BindAttribute();
                    string srSql = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                    list.Bind_DropDownList_kong(CkId, srSql, "id", "Name");                 

                    String sql;

                    sql = "select * from qp_crm_Pandian  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                        this.ViewState["id"] = dr["id"].ToString();
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        // The stored warehouse is selected only if it is among the warehouses
                        // offered to this user; otherwise the drop-down keeps its bound selection.
                        if (CkId.Items.FindByValue(dr["CkId"].ToString()) != null)
                        {
                            CkId.SelectedValue = dr["CkId"].ToString();
                        }
                        Beizhu.Text = dr["Beizhu"].ToString();

                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                DataBindToGridview("order by id desc");

                
            }
        }

        /// <summary>
        /// 给控件绑定属性
        /// </summary>
        public void BindAttribute()//绑定客户端属性
        {
            Riqi.Attributes.Add("readonly", "readonly");

            // openqx1 and chknull return values decide whether their postbacks happen.
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";

            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";



        }

        /// <summary>
        /// 绑定显示GridView1数据集
        /// </summary>
        ///<param name="Sqlsort">排序语句</param>
        public void DataBindToGridview(string Sqlsort)
        {
            string SqlStrCmd;
            SqlStrCmd = "select A.*,B.Mingcheng from [qp_crm_PandianMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + (Request.QueryString["id"] ?? "").Replace("'", "''") + "'";
            

            GridView1.DataSource = List.GetGrid_Pages_not(SqlStrCmd);
            GridView1.DataBind();         
        }

        //绑定前和绑定后事件
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                  
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";

                    if (e.Row.RowType == DataControlRowType.DataRow)
                    {
                    LinkButton ShanChu = (LinkButton)e.Row.FindControl("ShanChu");
                    ShanChu.Enabled = true;
                    // The confirm text includes the row's first cell text, so the user sees which
                    // line is being deleted.
                    ShanChu.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");


                    LinkButton XiuGai = (LinkButton)e.Row.FindControl("XiuGai");
                    XiuGai.Enabled = true;

                    // The random tmp value gives each dialog open a distinct URL; once the modal
                    // dialog closes, the page location is set to '#'.
                    XiuGai.Attributes.Add("onclick", "var num=Math.random();" +
                               "window.showModalDialog('PandianMx_update.aspx?tmp=' + num + '&id=" + XiuGai.CommandArgument + "'," +
                                                  "'window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');" +
                                                  "window.location='#'");
                    }
                    break;

                case DataControlRowType.Footer:

                    break;
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                // Deletes one detail row by id and rebinds; the sheet header and stock quantities
                // are left as they are.
                string str = "delete from qp_crm_PandianMx where id='" + id + "'";
                List.ExeSql(str);


                DataBindToGridview("order by id desc");
            }
        }

        /// <summary>
        /// 数据提交
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {            
            String sql;
            // int.Parse on the query-string id throws before any update runs if the id is missing
            // or not an integer. The date text goes in as typed, so the database must accept its
            // format.
            sql = "Update qp_crm_Pandian  Set  Biaoti='" + List.GetFormatStr(Biaoti.Text) + "',Riqi='" + List.GetFormatStr(Riqi.Text) +
                "',CkId='" + CkId.SelectedValue +  
                "',Beizhu='" + List.GetFormatStr(Beizhu.Text) +
                "' where id='" + int.Parse(Request.QueryString["id"]) + "'";
          List.ExeSql(sql);


          // After the update the script alerts and sends the browser back to the list page.
          Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Pandian.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Pandian.aspx");
        }
}
}
