/*
 * Edits one qp_crm_RuKuZhiJie record, chosen by the id query-string value, and lists its detail
 * rows from qp_crm_RuKuZhiJieMx joined to product names. The first request fills the warehouse and
 * type dropdowns and then loads the record into the form. The detail grid is rebound on every
 * request, postbacks included, so rows changed in the modal edit dialog or deleted through the
 * grid appear after the page posts back. Button1 writes the header fields back and returns to the
 * list page, and Button2 returns without saving.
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

namespace mivetia.KCGL.RuKuZhiJie
{
    public partial class RuKuZhiJie_update : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Created in Page_Load because it is built from the Db helper instance.
        /// </summary>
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
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    // Only warehouses whose KcUsername contains the current user name followed by
                    // a comma are offered; for example, a KcUsername of "li,wang," matches user
                    // "wang". Single quotes in the name are doubled before it is placed in the
                    // literal.
                    string sql0 = "select * from qp_crm_KuFang where (CHARINDEX('" + Session["username"].ToString().Replace("'", "''") + ",',KcUsername) > 0)";
                    list.Bind_DropDownList_kong(CkId, sql0, "id", "Name");
                    string sql1 = "select * from qp_crm_DataFile where type=32 and ifdel=0";
                    list.Bind_DropDownList_kong(Leixing, sql1, "id", "Name");


                    string strsql = "select * from qp_crm_RuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader dr = List.GetList(strsql);
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        Leixing.SelectedValue = dr["Leixing"].ToString();
                        ViewState["CkId"] = dr["CkId"].ToString();
                        ViewState["id"] = dr["id"].ToString();
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        // The saved warehouse is selected only if it is in the user's filtered
                        // list, because assigning a SelectedValue that is not among the items
                        // makes ASP.NET throw. Otherwise the selection is left as the binding set
                        // it.
                        if (CkId.Items.FindByValue(dr["CkId"].ToString()) != null)
                        {
                            CkId.SelectedValue = dr["CkId"].ToString();
                        }
                        Beizhu.Text = dr["Beizhu"].ToString();


                    }
                    // The reader is closed whether or not a row was found.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                // This call is outside the IsPostBack check, so the grid reloads on every request.
                DataBindToGridview("order by id desc");
            }
        }

        public void BindAttribute()
        {
            Riqi.Attributes.Add("readonly", "readonly");
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // The inner join means detail rows whose CpId has no matching product in
            // qp_crm_ChangPin are not listed.
            string strsql = "select A.*,B.Mingcheng from [qp_crm_RuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(strsql);
            GridView1.DataBind();
        }


        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.Header:
                case DataControlRowType.DataRow:
                    {
                        e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                        e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                        break;
                    }
            }
            // On each data row, the delete link asks for confirmation naming the first cell's
            // text, and the edit link opens RuKuZhiJieMx_update.aspx in a modal dialog for the
            // row's CommandArgument id.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton lbtemp = default(LinkButton);
                lbtemp = (LinkButton)e.Row.FindControl("ShanChu");
                lbtemp.Enabled = true;
                lbtemp.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");

                LinkButton ModItemLNK;
                ModItemLNK = ((LinkButton)e.Row.FindControl("XiuGai"));
                ModItemLNK.Enabled = true;
                // The random tmp value makes each dialog URL distinct. After the dialog closes,
                // the script sets location to '#'.
                ModItemLNK.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('RuKuZhiJieMx_update.aspx?tmp=' + num + '&id=" + ModItemLNK.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");

            }
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // ShanChu removes the detail row outright rather than flagging it, then rebinds. The
            // argument goes through Convert.ToInt32 first, so a non-numeric value throws before
            // any SQL runs.
            if (e.CommandName == "ShanChu")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                string sql = "delete from qp_crm_RuKuZhiJieMx where id='" + id + "'";
                List.ExeSql(sql);

                DataBindToGridview("order by id desc");
            }
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // The record id is parsed with int.Parse, so a missing or non-numeric id throws before
            // the update. Text fields go through GetFormatStr, and dropdown values have their
            // single quotes doubled.
            string sql = "Update qp_crm_RuKuZhiJie  Set  Leixing='" + Leixing.SelectedValue.Replace("'", "''") + "',Biaoti='" + List.GetFormatStr(Biaoti.Text) + "',Riqi='" + List.GetFormatStr(Riqi.Text) + "',CkId='" + CkId.SelectedValue.Replace("'", "''") + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "' where id='" + int.Parse(Request.QueryString["id"]) + "'";

            List.ExeSql(sql);


            // The success alert and the jump to RuKuZhiJie.aspx run on the client after the
            // update.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='RuKuZhiJie.aspx'</script>");


        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("RuKuZhiJie.aspx");
        }


    }
}
