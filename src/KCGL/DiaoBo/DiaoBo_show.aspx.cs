/*
 * Shows one qp_crm_DiaoBo record, picked by the "id" query-string value, as labels once the
 * session holds a username. On the first request it reads the row, resolves the product and both
 * warehouse ids to display names through the Db lookup helpers, and closes the reader.
 */
using ixvetro.Public;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;

namespace mivetia.KCGL.DiaoBo
{
    public partial class DiaoBo_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new Db();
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
                    // If no row matches, every label keeps its markup default.
                    string strSql = "select * from qp_crm_DiaoBo  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";
                    SqlDataReader Dr_List = List.GetList(strSql);
                    if (Dr_List != null && Dr_List.Read())
                    {
                        #region 读取单据,并赋值   赋值
                        CpId.Text = Dr_List["CpId"].ToString();
                        // The product name is looked up in qp_crm_ChangPin by CpId, while CpId
                        // itself goes into the text box.
                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", Dr_List["CpId"].ToString()); ;
                        Shuliang.Text = Dr_List["Shuliang"].ToString();
                        // A NULL Riqi turns into "", and DateTime.Parse throws on that.
                        Riqi.Text = DateTime.Parse(Dr_List["Riqi"].ToString()).ToShortDateString();
                        // DrCkId and DcCkId are each resolved separately against qp_crm_KuFang.
                        DrCkId.Text = List.TypeCode("qp_crm_KuFang", Dr_List["DrCkId"].ToString()); 
                        DcCkId.Text = List.TypeCode("qp_crm_KuFang", Dr_List["DcCkId"].ToString()); 
                        Beizhu.Text = Dr_List["Beizhu"].ToString();
                        // Codes 1 to 5 map to five status texts. None of those texts contains a
                        // digit, so each Replace leaves earlier results unchanged.
                        Zhuangtai.Text = Dr_List["Zhuangtai"].ToString().Replace("1","未执行").Replace("2", "已执行").Replace("3", "已撤消").Replace("4", "正在执行").Replace("5", "放弃调拨");
                        DrName.Text = Dr_List["DrName"].ToString();
                        DcName.Text = Dr_List["DcName"].ToString();
                        #endregion
                    }
                    if (Dr_List != null)
                    {
                        Dr_List.Close();
                    }
                }
            }
        }
       
    }
}
