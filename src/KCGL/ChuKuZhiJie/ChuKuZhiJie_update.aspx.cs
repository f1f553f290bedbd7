/*
 * Edits an outgoing-stock header record and lists its detail lines. On first load it fills the
 * warehouse dropdown with the warehouses whose KcUsername lists the current user, and fills the
 * type dropdown from qp_crm_DataFile type 33. It then loads the header whose id is in the query
 * string. The detail grid is rebound on every request, and its rows get a delete confirmation and
 * an edit dialog. Button1 writes only the header fields back.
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

namespace mivetia.KCGL.ChuKuZhiJie
{
    public class ChuKuZhiJie_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Biaoti;
        protected DropDownList Leixing;
        protected DropDownList CkId;
        protected TextBox Riqi;
        protected TextBox Beizhu;
        protected LinkButton LinkButton1;
        protected GridView GridView1;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CpId;

        Db List = new Db();
        BindDrowDownList list = null;
         protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List); 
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

                    // A warehouse is offered when its KcUsername contains the user name followed
                    // by a comma.
                    string sReader3 = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";

                    list.Bind_DropDownList_kong(CkId, sReader3, "id", "Name");

                    string sReader2 = "select * from qp_crm_DataFile where type=33 and ifdel=0";

                    list.Bind_DropDownList_kong(Leixing, sReader2, "id", "Name");


                    string strSql = "select * from qp_crm_ChuKuZhiJie  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader reader = List.GetList(strSql);
                    // With no matching header row, the controls keep their defaults.
                    if (reader != null && reader.Read())
                    {
                        Biaoti.Text = reader["Biaoti"].ToString();
                        Leixing.SelectedValue = reader["Leixing"].ToString();
                        ViewState["CkId"] = reader["CkId"].ToString();
                        ViewState["id"] = reader["id"].ToString();
                        Riqi.Text = DateTime.Parse(reader["Riqi"].ToString()).ToShortDateString();
                        // The stored warehouse may not be among the user's warehouses. It is
                        // selected only when present in the list; otherwise the dropdown keeps its
                        // default selection.
                        if (CkId.Items.FindByValue(reader["CkId"].ToString()) != null)
                        {
                            CkId.SelectedValue = reader["CkId"].ToString();
                        }
                        Beizhu.Text = reader["Beizhu"].ToString();


                    }
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

                // This call sits outside the IsPostBack check, so every request, including
                // postbacks, reloads the detail lines from the database.
                DataBindToGridview("order by id desc");
            }
        }

        /// <summary>
        /// 绑定class属性
        /// </summary>
        public void BindAttribute()
        {
            Riqi.Attributes.Add("readonly", "readonly");
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        public void DataBindToGridview(string Sqlsort)
        {

            // Detail lines are matched on Keyid equal to the header id from the query string, and
            // joined to qp_crm_ChangPin for the product name. The inner join leaves out lines
            // whose product row is missing.
            string sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuZhiJieMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow | e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Expects the row template to hold LinkButtons with the IDs ShanChu and XiuGai.
                LinkButton EditBtn = (LinkButton)e.Row.FindControl("ShanChu");
                EditBtn.Enabled = true;
                // The confirm text shows the first cell's text, so the user sees which line will
                // be removed.
                EditBtn.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");

                LinkButton EditBtn2 = (LinkButton)e.Row.FindControl("XiuGai");
                EditBtn2.Enabled = true;
                // The random tmp parameter makes each dialog URL distinct, so the browser fetches
                // the edit page fresh. The row id comes from the button's CommandArgument.
                EditBtn2.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('ChuKuZhiJieMx_update.aspx?tmp=' + num + '&id=" + EditBtn2.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");

            }
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                // Converting the argument to int means only an integer id reaches the delete
                // statement; a non-numeric argument throws.
                int KeyId = Convert.ToInt32(e.CommandArgument);
                string strSql = "delete from qp_crm_ChuKuZhiJieMx where id='" + KeyId + "'";
                List.ExeSql(strSql);
                // Rebinding after the delete removes the line from the grid in the same response.
                DataBindToGridview("order by id desc");
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {

            string strSql;
            // Only the header row is written; detail lines change through the grid. int.Parse
            // throws when the query-string id is missing or non-numeric, so no update runs in that
            // case.
            strSql = "Update qp_crm_ChuKuZhiJie  Set " +
                " Leixing='" + List.GetFormatStr(Leixing.SelectedValue) + "'" +
                ",Biaoti='" + List.GetFormatStr(Biaoti.Text) + "'" +
                ",Riqi='" + List.GetFormatStr(Riqi.Text) + "'" +
                ",CkId='" + List.GetFormatStr(CkId.SelectedValue) + "'" +
                ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'" +
                " where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strSql);
            // After the alert, the script returns the browser to the ChuKuZhiJie.aspx list.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='ChuKuZhiJie.aspx'</script>");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ChuKuZhiJie.aspx");
        }
    }
}
