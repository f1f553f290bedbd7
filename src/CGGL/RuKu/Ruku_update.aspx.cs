/*
 * Edits one stock-in record chosen by the id query-string parameter. The first request copies its
 * qp_crm_RuKu fields into the form controls. Every request, postbacks included, rebinds the grid
 * of its qp_crm_RuKuMx detail rows. Detail rows can be deleted inline or opened in a modal dialog.
 * Button1 writes the record's fields back and returns to RuKu.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace mivetia.CGGL.RuKu
{
    public partial class Ruku_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!this.Page.IsPostBack)
            {
                BindAttribute();
                string sqlkufang = "select * from qp_crm_KuFang";
                // CkId must be filled before SelectedValue is set below. A populated DropDownList
                // throws if given a value that none of its items has.
                list.Bind_DropDownList_kong(CkId, sqlkufang, "id", "Name");
                //修改时数据绑定
                string Sqlread = "select * from qp_crm_RuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                SqlDataReader Rse = List.GetList(Sqlread);
                // If no record matches, the controls keep their defaults and only the detail grid
                // is shown.
                if (Rse != null && Rse.Read())
                {
                    Biaoti.Text = Rse["Biaoti"].ToString();
                    this.CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", Rse["CgId"].ToString());
                    this.CgId.Text = Rse["CgId"].ToString();
                    this.ViewState["CkId"] = Rse["CkId"].ToString();
                    this.ViewState["id"] = Rse["id"].ToString();
                    Riqi.Text = DateTime.Parse(Rse["Riqi"].ToString()).ToShortDateString();
                    CkId.SelectedValue = Rse["CkId"].ToString();
                    Beizhu.Text = Rse["Beizhu"].ToString();
                }
                if (Rse != null)
                {
                    Rse.Close();
                }
            }
            // This sits outside the IsPostBack check, so the detail grid is rebuilt on every
            // request.
            DataBindToGridview("order by id desc");
        }
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();"; 
        }
        /// <summary>
        /// Selects detail rows whose Keyid equals the query-string id, joined to qp_crm_ChangPin
        /// for the product name.
        /// </summary>
        public void DataBindToGridview(string Sqlsort)
        {
            string SqlString;
            SqlString = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id "
                      + " where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(SqlString);
            GridView1.DataBind();
        }
        /// <summary>
        /// Each data row must contain LinkButtons named ShanChu and XiuGai. The delete confirmation
        /// quotes the text of the row's first cell.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType rowType = e.Row.RowType;
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton LnkBtnCommand;
                LnkBtnCommand = (LinkButton)e.Row.FindControl("ShanChu");
                LnkBtnCommand.Enabled = true;
                LnkBtnCommand.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");
                LinkButton LnkBtnCommand1;
                LnkBtnCommand1 = (LinkButton)e.Row.FindControl("XiuGai");              
                LnkBtnCommand1.Enabled = true;
                // The random tmp value makes each dialog URL distinct, so the browser does not
                // reuse a cached copy of RuKuMx_update.aspx. The row id comes from XiuGai's
                // CommandArgument.
                LnkBtnCommand1.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('RuKuMx_update.aspx?tmp=' + num + '&id=" + LnkBtnCommand1.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");
            }
        }
        /// <summary>
        /// Converts CommandArgument to int, deletes that single detail row, then rebinds.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                string SqlString = "delete from qp_crm_RuKuMx where id='" + id + "'";
                List.ExeSql(SqlString);
                DataBindToGridview("order by id desc");
            }
        }
 
        /// <summary>
        /// Writes the form fields back to the record. int.Parse on the query-string id throws when
        /// it is missing or not numeric, so no update runs in that case. Riqi is stored as the text
        /// shown in its box.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            
            string SqlString = "Update qp_crm_RuKu "
             + " Set "
             + " CgId='" + List.GetFormatStr(this.CgId.Text) + "',"
             + " Biaoti='" + List.GetFormatStr(Biaoti.Text) + "',"
             + " Riqi='" + List.GetFormatStr(Riqi.Text) + "',"
             + " CkId='" + List.GetFormatStr(this.CkId.SelectedValue) + "',"
             + " Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'"

             + " where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(SqlString);
            // The script alerts and then moves the browser to the list page, instead of using a
            // server redirect.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='RuKu.aspx'</script>");

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving.
            Response.Redirect("RuKu.aspx");
        }
    }
}
