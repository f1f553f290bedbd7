/*
 * Shows one qp_crm_RuKu record and the detail rows that belong to it. The first load reads the
 * record whose id comes from the query string, fills the header labels and keeps id and CkId in
 * ViewState. On every request, postbacks included, the grid is rebound from qp_crm_RuKuMx joined
 * with qp_crm_ChangPin, filtered on that stored id. Each row gets a delete link that posts back to
 * GridView1_RowCommand and an edit link that opens a modal dialog on the client.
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
using System.Collections.Generic;
namespace mivetia.CGGL.CaiGou
{
    public class RuKuMx : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Biaoti;
        protected Label CkName;
        protected LinkButton LinkButton1;
        protected GridView GridView1;

        /// <summary>
        /// One Db helper per page instance; every query and delete on this page goes through it.
        /// </summary>
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a username in the session the page writes an alert script that sends the
            // parent window elsewhere, then ends the response so nothing below runs.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            // The header labels, ViewState values and link attributes are set only on the first
            // load, because labels and ViewState carry them across postbacks. The grid bind after
            // this block runs on every request.
            if (this.Page.IsPostBack == false)
            {

                // The query string id is passed through GetFormatStr before it is put inside the
                // quoted literal.
                string Selectsqlstr = "select id,Biaoti,CkId from qp_crm_RuKu "
           + " where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                IDataReader rdr = List.GetList(Selectsqlstr);
                if (rdr != null && rdr.Read())
                {


                    // DataBindToGridview reads the record id from here, so it must be stored
                    // before the bind below. If no row matched, it stays unset and the detail
                    // query compares Keyid with an empty string.
                    this.ViewState["id"] = rdr["id"].ToString();


                    CkName.Text = List.TypeCode("qp_crm_KuFang", rdr["CkId"].ToString());

                    Biaoti.Text = rdr["Biaoti"].ToString();
                    this.ViewState["CkId"] = rdr["CkId"].ToString();
                }
                // The reader is closed whether or not a row was read.
                if (rdr != null)
                { rdr.Close(); }


                BindAttribute();


            }

            //绑定数据
            DataBindToGridview("order by id desc");

        }
        #region 绑定属性
        public void BindAttribute()
        {
            // Returning the client function's result lets openqx1 cancel the LinkButton's postback
            // by returning false.
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
        }
        #endregion
        #region 绑定数据到GRIDVIEW
        /// <summary>
        /// Lists the detail rows whose Keyid equals the id kept in ViewState. The rows are ordered
        /// only by whatever the database returns.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            //查询
            string Str1 = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id "
            + " where Keyid='" + this.ViewState["id"] + "'";

            GridView1.DataSource = List.GetGrid_Pages_not(Str1);
            GridView1.DataBind();



        }
        #endregion
        #region GRIDVIEW 光棒
        /// <summary>
        /// 绑定GRIDVIEW
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType type = e.Row.RowType;
            // Header and data rows both get the hover colour handlers; footer and pager rows do
            // not.
            if ((e.Row.RowType == DataControlRowType.DataRow) || (e.Row.RowType == DataControlRowType.Header))
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton shanchu = (LinkButton)e.Row.FindControl("ShanChu");
                shanchu.Enabled = true;
                // The confirm text shows the first cell of the row; choosing cancel returns false,
                // which stops the delete postback.
                shanchu.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");
                LinkButton xiugai = (LinkButton)e.Row.FindControl("XiuGai");
                xiugai.Enabled = true;

                // A random number is added to the dialog URL so each opening uses a different
                // address. The id comes from the edit button's CommandArgument.
                xiugai.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('../RuKu/RuKuMx_update.aspx?tmp=' + num + '&id=" + xiugai.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");


            }
        }
        #endregion
        #region 删除GRIDVIEW信息
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the ShanChu command is handled; any other command name does nothing here.
            if (e.CommandName == "ShanChu")
            {

                // Convert.ToInt32 throws on a non-numeric argument, so only a number reaches the
                // delete statement.
                int xuhao = Convert.ToInt32(e.CommandArgument.ToString());
                //调用GridView的删除方法
                string sql = "delete from qp_crm_RuKuMx where id='" + xuhao + "'";

                List.ExeSql(sql);

                // Page_Load has already bound the grid before this postback event ran, so it is
                // bound again here to drop the deleted row.
                DataBindToGridview("order by id desc");
            }

        }
        #endregion
    }

}
