/*
 * Edits one qp_crm_ChuKu record: the first load marks fields read-only, fills the warehouse list
 * from qp_crm_KuFang, then loads the row named by the id query value into the form. Every load
 * rebinds the grid of qp_crm_ChuKuMx lines whose Keyid is that query id. A row's delete command
 * removes a line and rebinds, its edit link opens ChuKuMx_update.aspx in a modal dialog, and
 * Button1 writes the form back to the row.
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

namespace mivetia.HTDD.HeTong
{
    public class Chuku_update : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label HtDdName;
        protected TextBox Biaoti;
        protected DropDownList CkId;
        protected TextBox Riqi;
        protected TextBox Beizhu;
        protected LinkButton LinkButton1;
        protected GridView GridView1;
        protected Button Button1;
        protected TextBox HtDd;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            string sql, sql1;
            SqlDataReader dr;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            if (!Page.IsPostBack)
            {
                BindAttribute();
                sql = "select * from qp_crm_KuFang";
                // The list is filled before the row is read, so setting CkId.SelectedValue below
                // can find the stored warehouse.
                list.Bind_DropDownList_kong(CkId, sql, "id", "Name");

                sql1 = "select * from qp_crm_ChuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                dr = List.GetList(sql1);
                // If no row matches, the form stays blank, and a later save still updates by the
                // query id.
                if (dr != null && dr.Read())
                {
                    Biaoti.Text = dr["Biaoti"].ToString();
                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString()).ToString();
                    HtDd.Text = dr["HtDd"].ToString();
                    ViewState["CkId"] = dr["CkId"].ToString();
                    ViewState["id"] = dr["id"].ToString();
                    Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                    CkId.SelectedValue = dr["CkId"].ToString();
                    Beizhu.Text = dr["Beizhu"].ToString();
                }
                if (dr != null)
                {
                    dr.Close();
                }
            }
            DataBindToGridview("order by id desc");
        }
        //属性
        public void BindAttribute()
        {
            // Attributes on web controls persist in view state, so setting these only on the first
            // load keeps them on postbacks; chknull can cancel the save on the client.
            HtDdName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            LinkButton1.Attributes["onclick"] = "javascript:return openqx1();";
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }
        #region 绑定数据库
        public void DataBindToGridview(string Sqlsort)
        {
            // Filters by the query id rather than by view state, so the grid binds the same lines
            // before and after the edit form is filled.
            string sql = "select A.*,B.Mingcheng from [qp_crm_ChuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }
        #endregion
        #region 处理GridView1控件的RowDataBound事件
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";//当鼠标放上去时 
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";//当鼠标离开时 
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //删除
                LinkButton SC = (LinkButton)e.Row.FindControl("ShanChu");
                SC.Enabled = true;
                // The text of Cells[0] goes into the confirm prompt; cancelling the prompt stops
                // the delete postback.
                SC.Attributes.Add("onclick", "javascript:return confirm('确认删除[" + e.Row.Cells[0].Text.ToString() + "]吗')");

                LinkButton btXiuGai = (LinkButton)e.Row.FindControl("XiuGai");
                btXiuGai.Enabled = true;
                // Math.random adds a changing tmp value so each dialog URL differs from the last.
                // The id comes from the button's CommandArgument, and after the dialog closes the
                // page location is set to '#'.
                btXiuGai.Attributes.Add("onclick", "var num=Math.random();window.showModalDialog('../Chuku/ChuKuMx_update.aspx?tmp=' + num + '&id=" + btXiuGai.CommandArgument + "','window','dialogWidth:680px;DialogHeight=500px;status:no;help=no;scroll=no');window.location='#'");
            }
        }
        #endregion
        #region 处理GridView1控件的GridView1_RowCommand事件
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ShanChu")
            {
                // Convert.ToInt32 throws on a non-numeric argument, so only numeric ids reach the
                // delete; rebinding afterwards drops the removed line from the grid.
                int num = Convert.ToInt32(e.CommandArgument); //当前行ID
                string strsql = "delete from qp_crm_ChuKuMx where id='" + num + "'";
                List.ExeSql(strsql);
                DataBindToGridview("order by id desc");
            }
        }
        #endregion
        //保存设备出库单
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql;
            sql = "Update qp_crm_ChuKu  Set  HtDd='" + List.GetFormatStr(HtDd.Text) + "'";
            sql += ",Biaoti='" + List.GetFormatStr(Biaoti.Text) + "'";
            sql += ",Riqi='" + List.GetFormatStr(Riqi.Text) + "'";
            sql += ",CkId='" + List.GetFormatStr(CkId.SelectedValue) + "'";
            sql += ",Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'";
            // int.Parse throws when the id query value is missing or not numeric, so nothing is
            // written in that case. The date is taken from the read-only Riqi box as it stands.
            sql += " where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(sql);
            // After the alert, window.close closes the window that holds this form.
            Response.Write("<script language=javascript>alert('提交成功！');window.close()</script>");
        }

    }
}
