/*
 * Shows the detail rows of one qp_crm_RuKuZhiJie record. On first load it reads the header row
 * chosen by the id query value, fills the title and warehouse labels, and keeps id and CkId in
 * view state. On every load, postbacks included, it then rebinds the grid from qp_crm_RuKuZhiJieMx
 * joined to qp_crm_ChangPin and filtered by that stored id, so the grid depends on view state set
 * by the first request. Row binding adds hover handlers, a delete confirmation and an edit dialog.
 * The delete command removes one detail row and rebinds the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
namespace mivetia.KCGL.RuKuZhiJie
{
    public class RuKuZhiJieMx : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Biaoti;
        protected Label CkName;
        protected LinkButton LinkButton1;
        protected GridView GridView1;
        protected Button Button2;

        /// <summary>
        /// One helper instance per page request, used for every read and write below.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing username ends the response after the script sends the parent window to
            // /main_d.aspx, so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string strsql = "select id,Biaoti,CkId from qp_crm_RuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader tmpReader = List.GetList(strsql);
                    if (tmpReader != null)
                    {
                        if (tmpReader.Read())
                        {
                            // Kept in view state because DataBindToGridview reads it on every
                            // postback. If no row matched, it stays null, and the grid query then
                            // compares Keyid to an empty string.
                            this.ViewState["id"] = tmpReader["id"].ToString();
                            this.CkName.Text = List.TypeCode("qp_crm_KuFang", tmpReader["CkId"].ToString());
                            this.Biaoti.Text = tmpReader["Biaoti"].ToString();
                           this.ViewState["CkId"] = tmpReader["CkId"].ToString();
                        }
                    }
                    // The reader is closed whether or not a row was read.
                    if (tmpReader != null)
                    {
                        tmpReader.Close();
                    }
                    BindAttribute();
                }
                // Sits outside the postback check, so the grid is rebuilt on every request from
                // the id kept in view state.
                DataBindToGridview("order by id desc");
            }
        }

        public void BindAttribute()
        {
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            this.Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Joins each detail row to its product so the Mingcheng column is available to the
            // grid.
            string sSql = "select A.*,B.Mingcheng from [qp_crm_RuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + this.ViewState["id"] + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sSql);
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            
            if ((e.Row.RowType == DataControlRowType.Header)||(e.Row.RowType==DataControlRowType.DataRow))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if ((e.Row.RowType==DataControlRowType.DataRow))
            {
                LinkButton tmpLBtnDel = (LinkButton)e.Row.FindControl("ShanChu");
                tmpLBtnDel.Enabled = true;
                // The confirmation text uses the rendered text of the row's first cell to name the
                // item being deleted.
                tmpLBtnDel.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");

                LinkButton tmpLBtnedit = (LinkButton)e.Row.FindControl("XiuGai");
                tmpLBtnedit.Enabled = true;
                // The dialog URL gets a random tmp value so each open uses a distinct address. The
                // row id comes from the button's CommandArgument.
                tmpLBtnedit.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('RuKuZhiJieMx_update.aspx?tmp=' + num + '&id=" + tmpLBtnedit.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");

            }
        }

        protected void GridView1_RowCommand(Object sender, GridViewCommandEventArgs e)
         {
         
            if (e.CommandName == "ShanChu")
            {
                // Convert.ToInt32 throws on a non-numeric argument, so only whole-number ids reach
                // the delete statement.
                int DeleteID = Convert.ToInt32(e.CommandArgument);
                string strsql = "delete from qp_crm_RuKuZhiJieMx where id='" + DeleteID + "'";
                List.ExeSql(strsql);
                // Rebinds after the delete so the removed row disappears from the grid.
                DataBindToGridview("order by id desc");
            }
        }

        protected void Button2_Click(object sender, System.EventArgs e)
         {
             Response.Redirect("RuKuZhiJie.aspx");
        }
    }
}
