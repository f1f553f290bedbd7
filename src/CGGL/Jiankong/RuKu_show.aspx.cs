/*
 * Shows one inbound record and its detail lines to a supervising user. The record query joins
 * warehouse, purchase order and supplier. It returns the row only when the supplier is not deleted
 * and the order's owner is in the comma-separated RyUsername list stored for the current user. On
 * first load the row fills the labels and its id goes into ViewState. The grid is then rebound
 * only when that id is present, so a record outside the user's scope shows no lines.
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
using ixvetro.Public;
namespace mivetia.CGGL.Jiankong
{
    public partial class RuKu_show : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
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
                    // Example: RyUsername 'a,bob' becomes ',a,bob,', owner 'bob' becomes ',bob,',
                    // and CHARINDEX returns 3, which is above 0. The added commas stop 'bo' from
                    // matching 'bob'. If the user has no qp_crm_JianKong row, the concatenation is
                    // NULL and no record is returned.
                    string sql = "select A.* from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id where C.IfDel=0  and  CHARINDEX(','+D.Username+',',','+(select RyUsername from qp_crm_JianKong where ZgUsername='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "')+',') > 0  and A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr;
                    dr = List.GetList(sql);
                    if (dr != null && dr.Read())
                    {
                        Biaoti.Text = dr["Biaoti"].ToString();
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        this.ViewState["CkId"] = dr["CkId"].ToString();
                        // Kept in ViewState so the grid check below still sees the id on
                        // postbacks, when this block is skipped.
                        this.ViewState["id"] = dr["id"].ToString();
                        Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        // Status codes 1, 2 and 3 become display words that contain no digits, so
                        // the chained Replace calls don't alter each other's output.
                        Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1","等待库管确认").Replace("2","已入库").Replace("3","已撤消");
                        
                        
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
                if (this.ViewState["id"] != null)
                {
                    DataBindToGridview("order by id desc");
                }
            }
        }
        public void DataBindToGridview(string Sqlsort)
        {
            // Lines are chosen by the id query value, which equals the ViewState id because the
            // caller binds only after a record matched that id. Each line is joined to
            // qp_crm_ChangPin for its Mingcheng.
            string sql = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //如果数据行的话，要执行的代码  
            if (e.Row.RowType == DataControlRowType.DataRow | e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
            }
        }
    }
}
