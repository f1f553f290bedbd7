/*
 * Edits one qp_crm_RuKu header row, chosen by the id query-string value, and lists its
 * qp_crm_RuKuMx detail rows. On the first GET, the CkId list is filled from qp_crm_KuFang before
 * the header row is read, so the stored CkId can be selected in it. The detail grid is rebound on
 * every request and again after a detail delete. Detail rows are edited in a separate modal
 * dialog, and Button1_Click saves only the header fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.CaiGou
{
    public partial class RuKu_update : System.Web.UI.Page
    {        
        private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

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

                if (!Page.IsPostBack)
                {
                    // Attributes are added only on the first load. The onclick handlers return
                    // their client function's result, and a false result cancels the postback.
                    BindAttribute();
                    string Sql = "select * from qp_crm_KuFang";
                    // The list has to be bound before CkId.SelectedValue is set below, or there is
                    // no item matching the stored CkId.
                    list.Bind_DropDownList_kong(CkId, Sql, "id", "Name");

                    string Sql1 = "select * from qp_crm_RuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader srd = List.GetList(Sql1);

                    if (srd != null && srd.Read())
                    {
                        Biaoti.Text = srd["Biaoti"].ToString();

                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", srd["CgId"].ToString());
                        CgId.Text = srd["CgId"].ToString();

                        this.ViewState["CkId"] = srd["CkId"].ToString();
                        this.ViewState["id"] = srd["id"].ToString();
                        Riqi.Text =Convert.ToDateTime( srd["Riqi"]).ToShortDateString();
                        CkId.SelectedValue = srd["CkId"].ToString();
                        Beizhu.Text = srd["Beizhu"].ToString();
                    }

                    if (srd != null)
                    {
                        srd.Close();
                    }
                }
                // This call sits outside the IsPostBack check, so the grid is rebuilt on each
                // request, postbacks included.
                DataBindToGridview("order by id desc");

            }

        }
        //绑定属性
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");

            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        } 


        //绑定列表
        public void DataBindToGridview(string Sqlsort)
        {


            // Because of the inner join, a detail row whose CpId has no qp_crm_ChangPin row is
            // left out of the grid. Mingcheng comes from that product table.
            string Sqlqx = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

            GridView1.DataSource = List.GetGrid_Pages_not(Sqlqx);
            GridView1.DataBind();

        }

        //绑定鼠标经过颜色   
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton LinkButton9 = ((LinkButton)e.Row.FindControl("ShanChu"));
                LinkButton9.Enabled = true;
                // The confirm text quotes the row's first cell, and cancelling the confirm returns
                // false, which stops the delete postback.
                LinkButton9.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");

                LinkButton LinkButton26 = ((LinkButton)e.Row.FindControl("XiuGai"));
                LinkButton26.Enabled = true;
                // A new random tmp value makes each dialog URL differ, so the page is fetched
                // again rather than reused. The row's CommandArgument becomes the id passed to the
                // dialog.
                LinkButton26.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('../RuKu/RuKuMx_update.aspx?tmp=' + num + '&id=" + LinkButton26.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");

            }
        }

        //以下为GridView中能用到的用户函数部分

        //1、按钮事件

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                // CommandArgument is converted to an int before it goes into the SQL, so a
                // non-numeric argument throws here instead of running the delete. The grid is then
                // rebound so the removed row disappears.
                int i = Convert.ToInt32(e.CommandArgument);
                string Sql2 = "delete from qp_crm_RuKuMx where id='" + i + "'";

                List.ExeSql(Sql2);

                DataBindToGridview("order by id desc");
            }
        }
         
        protected void Button1_Click(object sender, EventArgs e)
        {
             // Only header columns are written; detail rows change through the grid and the
             // dialog. The id goes through int.Parse, so a missing or non-numeric id throws before
             // ExeSql.
             string Sql = "Update qp_crm_RuKu  Set  CgId='" + List.GetFormatStr(CgId.Text) + "',Biaoti='" + List.GetFormatStr(Biaoti.Text) + "',Riqi='" + List.GetFormatStr(Riqi.Text) + "',CkId='" + List.GetFormatStr(CkId.SelectedValue) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";

        
            List.ExeSql(Sql);

            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }

    }
}
