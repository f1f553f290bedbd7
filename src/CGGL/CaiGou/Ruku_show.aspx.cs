/*
 * Shows one purchase receipt from qp_crm_RuKu with its product lines, limited to receipts whose
 * purchase order has the session user as Username. On first load the header labels are filled and
 * the receipt status decides which buttons show. On every request, postbacks included, the line
 * grid is rebound. Edit redirects to RuKu_update.aspx, and delete removes the receipt unless its
 * status is 2. OwnRuKuIds supplies the ownership subquery that both the grid query and the delete
 * append.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using ixvetro.Public;
namespace mivetia.CGGL.CaiGou
{
    public class Ruku_show : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Button UpdateData;
        protected Button DelData;
        protected Label Biaoti;
        protected Label CgName;
        protected Label CkId;
        protected Label Riqi;
        protected Label Zhuangtai;
        protected Label Beizhu;
        protected GridView GridView1;
        protected TextBox CgId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        BindDrowDownList list = null;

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
                if (!this.IsPostBack)
                {
                    // The client handler zx() must return true before the delete postback happens.
                    DelData.Attributes.Add("onclick", "javascript:return zx();");
                    // The joins also require a warehouse row, a purchase order owned by the
                    // session user and a supplier with IfDel=0. If any of these fails, no row is
                    // read and the labels stay empty.
                    string Sqlstr = "select A.* from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0  and  D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr = List.GetList(Sqlstr);
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        // CkId and the receipt id are kept in ViewState so they survive postbacks.
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                        this.ViewState["id"] = dr["id"].ToString();
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已入库").Replace("3", "已撤消");
                        // Status 1 (等待库管确认) allows edit and delete. Status 2 (已入库) allows neither.
                        // Any other value, such as 3 (已撤消), allows delete only.
                        if (dr["Zhuangtai"].ToString() == "1")
                        {
                            DelData.Visible = true;
                            UpdateData.Visible = true;
                        }
                        else if (dr["Zhuangtai"].ToString() == "2")
                        {
                            DelData.Visible = false;
                            UpdateData.Visible = false;
                        }
                        else
                        {
                            DelData.Visible = true;
                            UpdateData.Visible = false;
                        }

                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                // This call sits outside the IsPostBack check, so the line grid is rebuilt on
                // every request.
                DataBindToGridview("order by id desc");
            }
        }
        //本人采购单的入库单
        private string OwnRuKuIds()
        {
            // Returns a parenthesised subquery of the receipt ids whose purchase order has the
            // session user as Username, ready to follow an "in".
            return "(select R.id from [qp_crm_RuKu] as [R] inner join [qp_crm_CaiGou] as [D] on [R].[CgId] = [D].id where D.Username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')";
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Lines are joined to qp_crm_ChangPin for their Mingcheng. Keyid must match both the
            // query id and OwnRuKuIds, so another user's receipt id gives an empty grid.
            string Sql = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "' and Keyid in " + OwnRuKuIds();
            GridView1.DataSource = List.GetGrid_Pages_not(Sql);
            GridView1.DataBind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            DataControlRowType dtp = e.Row.RowType;

            // Header and data rows get the client hover-colour scripts; footer and pager rows do
            // not.
            if (e.Row.RowType == DataControlRowType.Header || e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }

        protected void UpdateData_Click(object sender, EventArgs e)
        {
            Response.Redirect("RuKu_update.aspx?id=" + List.GetFormatStr(Request.QueryString["id"]) + "");
        }

        protected void DelData_Click(object sender, EventArgs e)
        {
            // A row is deleted only when its status is not 2 and the receipt is the user's own.
            // The log entry and the success alert follow no matter how many rows matched.
            string sql = "  Delete from qp_crm_RuKu  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "' and Zhuangtai<>'2' and id in " + OwnRuKuIds();
            List.ExeSql(sql);
            List.InsertLog("删除采购入库", "采购订单");
            Response.Write("<script language=javascript>alert('删除成功！');window.close()</script>"); 
        }
    }
}
