/*
 * Shows the count lines of one stock-count document, named by the id query value, lets the user
 * delete a line, and opens PandianMx_update in a pop-up to edit one. Page_Load checks the session
 * and fills the header labels on first load. It then binds the grid on every request, so the row
 * buttons exist when a RowCommand postback arrives. RowDataBound puts client-side confirm and
 * pop-up scripts on each row. RowCommand deletes the line named by the row's command argument and
 * rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mivetia.KCGL.Pandian
{
    /// <summary>
    /// 盘点单的明细（新增盘点单后进入）：逐个产品填写实盘数量，可修改、删除
    /// </summary>
    public partial class PandianMx : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Created at the start of Page_Load, so DataBindToGridview and the delete handler share
        /// one helper over List.
        /// </summary>
        KcData Data = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Data = new KcData(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!IsPostBack)
            {
                // The header's warehouse id is turned into a display name. If no header matches,
                // the labels stay empty and the grid shows no lines.
                DataRow dr = Data.Row("select id,Biaoti,CkId from qp_crm_Pandian where id=@id", "@id", KcData.Id(Request.QueryString["id"]));
                if (dr != null)
                {
                    Biaoti.Text = dr["Biaoti"].ToString();
                    CkName.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                }
                LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
                Button2.Attributes["onclick"] = "javascript:return showwait();";
            }
            DataBindToGridview();
        }

        public void DataBindToGridview()
        {
            // The inner join drops lines whose product row no longer exists. Ascending id keeps
            // the lines in the order they were entered.
            GridView1.DataSource = Data.Table("select A.*,B.Mingcheng from qp_crm_PandianMx as A inner join qp_crm_ChangPin as B on A.CpId = B.id where A.Keyid=@id order by A.id asc",
                "@id", KcData.Id(Request.QueryString["id"]));
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton ShanChu = (LinkButton)e.Row.FindControl("ShanChu");
                // The text of cell 0 goes into the confirm prompt, so the user sees which line is
                // about to be removed.
                ShanChu.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text + "]吗')");
                LinkButton XiuGai = (LinkButton)e.Row.FindControl("XiuGai");
                // Returning false stops the postback, so editing happens only in the pop-up, which
                // reloads this page when it saves.
                XiuGai.Attributes.Add("onclick", "window.open('PandianMx_update.aspx?id=" + XiuGai.CommandArgument + "','mx','width=600,height=350,scrollbars=yes');return false;");
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                // Rebinding straight after the delete removes the row from the grid in the same
                // response.
                Data.Exec("delete from qp_crm_PandianMx where id=@id", "@id", Convert.ToInt32(e.CommandArgument));
                DataBindToGridview();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Pandian.aspx");
        }
    }
}
