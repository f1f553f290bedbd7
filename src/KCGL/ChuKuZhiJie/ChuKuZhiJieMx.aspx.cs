/*
 * Shows one record from qp_crm_ChuKuZhiJie as a header with its detail rows from
 * qp_crm_ChuKuZhiJieMx, and lets the user delete or edit those rows. The first load reads the
 * header by the query-string id and stores id and CkId in ViewState. The grid is then bound on
 * every request, postbacks included, from ViewState["id"], so that first-load step must run before
 * any postback. Row binding wires a delete confirmation and an edit dialog to each row. RowCommand
 * performs the delete and rebinds the grid, and Button2 returns to ChuKuZhiJie.aspx.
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

namespace mivetia.KCGL.ChuKuZhiJie
{
    public partial class ChuKuZhiJieMx : System.Web.UI.Page
    {
        /// <summary>
        /// Single Db helper for this page instance; every query and command below goes through it.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            string strSql;
            SqlDataReader sdr;


            // Response.End stops the request here, so no query or binding runs for an expired
            // session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                if (!this.Page.IsPostBack)
                {
                    strSql = "select id,Biaoti,CkId from qp_crm_ChuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    sdr = List.GetList(strSql);
                    // If no row matches, ViewState["id"] stays unset; concatenating null in the
                    // grid query then gives Keyid='' and an empty grid.
                    if (sdr != null && sdr.Read())
                    {
                        this.ViewState["id"] = sdr["id"].ToString();

                        CkName.Text = List.TypeCode("qp_crm_KuFang", sdr["CkId"].ToString());
                        Biaoti.Text= sdr["Biaoti"].ToString();
                        this.ViewState["CkId"] = sdr["CkId"].ToString(); 

                    }
                    // The reader is closed whether or not a row was read.
                    if (sdr != null)
                    {
                        sdr.Close();
                    }

                    // Client handlers are attached only on first load; they persist across
                    // postbacks in the control state.
                    BindAttribute();
                    
                }



                // Runs on every request, so after a postback the grid is rebuilt before event
                // handlers such as RowCommand run.
                DataBindToGridview("order by id desc");
            }
        }

        /// <summary>
        /// 文本框属性设置
        /// </summary>
        public void BindAttribute()
        {
            // Returning false from the client function cancels the postback of LinkButton1.
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";

            Button2.Attributes["onclick"] = "javascript:return showwait();";

        }                                        

        public void DataBindToGridview(string Sqlsort)
        {
            string strSql;
            // The inner join hides detail rows whose CpId has no matching product in
            // qp_crm_ChangPin.
            strSql = "select A.*,B.Mingcheng from [qp_crm_ChuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + this.ViewState["id"] + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(strSql);
            GridView1.DataBind();
        }

        //绑定列表时使用的函数:OnRowDataBound属性添加了此处理！
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;

            // Header and data rows get hover handlers; footer and pager rows do not.
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                LinkButton ShanChu;
                ShanChu = (LinkButton)e.Row.FindControl("ShanChu");
                ShanChu.Enabled = true;
                // The prompt embeds the text of the row's first cell; choosing cancel returns
                // false and no delete postback is sent.
                ShanChu.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");

            

                LinkButton XiuGai;
                XiuGai = (LinkButton)e.Row.FindControl("XiuGai");
                XiuGai.Enabled = true;
                // The random tmp value makes each dialog URL different; the row id comes from the
                // edit button's CommandArgument.
                XiuGai.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('ChuKuZhiJieMx_update.aspx?tmp=' + num + '&id=" + XiuGai.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");
            

            }

        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            // Only the "ShanChu" command is handled; any other command name does nothing.
            if (e.CommandName == "ShanChu")
            {
                // Convert.ToInt32 throws FormatException if the argument is not numeric.
                int id = System.Convert.ToInt32(e.CommandArgument);
                string strSql;
                strSql = "delete from qp_crm_ChuKuZhiJieMx where id='" + id + "'";
                List.ExeSql(strSql);
                // Rebinding after the delete makes the removed row disappear in the same response.
                DataBindToGridview("order by id desc");
            }

        
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChuKuZhiJie.aspx");

        }
    }
}
