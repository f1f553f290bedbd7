/*
 * Shows one stock-in record read-only, with its header fields and its line items. Page_Load fills
 * the header on the first request only if the record joins to its warehouse, purchase and a
 * supplier with IfDel 0. The grid of lines is rebound on every request, and GridView1_RowDataBound
 * only adds hover colouring to header and data rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace mivetia.KCGL.RuKu
{
    public partial class RuKu_lsz : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // Without a session user, a script alerts and redirects the parent frame, and the
            // response ends before any data is read.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {

                    // All joins are inner joins. A record whose warehouse, purchase or supplier
                    // row is missing, or whose supplier has IfDel other than 0, matches nothing,
                    // and the header fields stay empty.
                    string str = "select A.* from [qp_crm_RuKu] as [A] inner join [qp_crm_KuFang] as [B] on [A].[CkId] = [B].id   inner join [qp_crm_CaiGou] as [D] on [A].[CgId] = [D].id  inner join [qp_crm_GongyinShang] as [C] on [D].[GysId] = [C].id  where 1=1 and  C.IfDel=0  and  A.id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader drr = List.GetList(str);
                    if (drr != null && drr.Read())
                    {
                        Biaoti.Text = drr["Biaoti"].ToString();
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", drr["CgId"].ToString());
                        CgId.Text = drr["CgId"].ToString();
                        ViewState["CkId"] = drr["CkId"].ToString();
                        ViewState["id"] = drr["id"].ToString();
                        Riqi.Text = DateTime.Parse(drr["Riqi"].ToString()).ToShortDateString();
                        CkId.Text = List.TypeCode("qp_crm_KuFang", drr["CkId"].ToString());
                        Beizhu.Text = drr["Beizhu"].ToString();
                        // Status codes 1, 2 and 3 are replaced by their display labels.
                        Zhuangtai.Text = drr["Zhuangtai"].ToString().Replace("1", "等待库管确认").Replace("2", "已入库").Replace("3", "已撤消");
                    }
                    if (drr != null)
                    {
                        drr.Close();
                    }
                }
                DataBindToGridview("order by id desc");

            }
        }

        public void DataBindToGridview(string Sqlsort)
        {
            // Lists the record's lines by the id query value, with product names. Lines whose
            // product row is missing are left out by the inner join.
            string sql = "select A.*,B.Mingcheng from [qp_crm_RuKuMx] as [A] inner join [qp_crm_ChangPin] as [B] on [A].[CpId] = [B].id  where Keyid='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
            GridView1.DataSource = List.GetGrid_Pages_not(sql);
            GridView1.DataBind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                //项目行
                case DataControlRowType.DataRow:
                case DataControlRowType.Header:
                    // Header and data rows call the page's setMouseOverColor and setMouseOutColor
                    // scripts on hover.
                    e.Row.Attributes["onmouseover"] = "javascript:setMouseOverColor(this);";
                    e.Row.Attributes["onmouseout"] = "javascript:setMouseOutColor(this);";
                    break;
            }
        }
    }
}
