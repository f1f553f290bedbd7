/*
 * Shows one qp_crm_ChuKu record, by the id in the query string, and a grid of its qp_crm_ChuKuMx
 * detail rows with each product's Mingcheng. The first request reads the record, fills the title
 * and CkName labels, and stores the record's id and CkId in ViewState. Every request then rebuilds
 * the grid from ViewState["id"]. A delete command in a row removes that detail row, but only
 * within the current record, and then rebinds the grid.
 */
using System;
using System.Data;
using ixvetro.Public;
using System.Data.SqlClient;

namespace mivetia.HTDD.HeTong
{
    public class ChuKuMx : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Biaoti;
        protected System.Web.UI.WebControls.Label CkName;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// The single Db instance behind every query and delete on this page; the field is named
        /// List.
        /// </summary>
        private Db List = new Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session user the page writes a timeout alert that sends the parent window
            // to /main_d.aspx, and Response.End stops the request so nothing below runs.
            if ((Session["username"] == null))
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The record lookup runs only on the first request; on postbacks the labels keep
                // their text and ViewState["id"] keeps the key through view state.
                if (!Page.IsPostBack)
                {
                	String sql;
		            sql = "select id,Biaoti,CkId from qp_crm_ChuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(sql);
                    // If no row matches, ViewState["id"] is never set and the labels stay empty.
                    if ((dr != null) && dr.Read())
                    {
                        this.ViewState["id"] = dr["id"].ToString();
                        CkName.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());//仓库1
                        Biaoti.Text = dr["Biaoti"].ToString();//标题2
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                    }
                   
                    // The reader is closed whether or not a row was read.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    BindAttribute();
                }
                // The grid is bound on every request, after the first-load block, so
                // ViewState["id"] is already set when the query is built.
                DataBindToGridview("order by id desc");
            }
        }
        public void BindAttribute()
        {

            // In both handlers the script function's return value decides whether the click goes
            // on to post back.
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        public void DataBindToGridview(string Sqlsort)
        {
            // Because of the inner join, detail rows whose CpId has no match in qp_crm_ChangPin do
            // not appear in the grid.
            string sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + this.ViewState["id"] + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }
        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            System.Web.UI.WebControls.DataControlRowType a = e.Row.RowType;
            // Hover colouring applies to the header and data rows only; footer and pager rows get
            // no handlers.
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow || e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }


            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // Each data row's template must contain LinkButtons with the IDs ShanChu and
                // XiuGai, or the cast result is null and the next line throws.
                System.Web.UI.WebControls.LinkButton lb = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("ShanChu");
                lb.Enabled = true;
                // The confirmation names the row by its first cell's text, and Cancel returns
                // false, which stops the delete postback.
                lb.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");
                System.Web.UI.WebControls.LinkButton lb1 = (System.Web.UI.WebControls.LinkButton)e.Row.FindControl("XiuGai");
                lb1.Enabled = true;
                // The random tmp value gives each dialog URL a distinct query string, and the
                // button's CommandArgument supplies the id of the detail row to edit.
                lb1.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('../Chuku/ChuKuMx_update.aspx?tmp=' + num + '&id=" + lb1.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");
            }
        }
        protected void GridView1_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {

                // CommandArgument must parse as an integer; otherwise Convert.ToInt32 throws a
                // FormatException.
                int id = Convert.ToInt32(e.CommandArgument);
                // The Keyid condition restricts the delete to rows that belong to the record on
                // this page.
                String sql = "delete from qp_crm_ChuKuMx where id='" + id + "' and Keyid='" + List.GetFormatStr(Convert.ToString(this.ViewState["id"])) + "'";
                this.List.ExeSql(sql);
                // Page_Load bound the grid before this event ran, so it is bound again here to
                // drop the deleted row.
                DataBindToGridview("order by id desc");
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Only writes a success alert and closes the window; nothing is saved here.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

    }
}
