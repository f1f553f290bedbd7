/*
 * Shows one qp_crm_BaoYi row, chosen by the id query-string value, after the same session check
 * used on the other pages. Without a username, the parent window is sent to the login page. On the
 * first request the row's codes are looked up through the Db helper and its status code is mapped
 * to text. The reader is closed afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KCGL.BaoYi
{
    public partial class BaoYi_shhow : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");//如果登陆超时，则从新登陆
                Response.End();
            }
            else
            {

                if (!this.Page.IsPostBack)
                {
                    string strSQL = "select * from qp_crm_BaoYi  where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'  ";

                    SqlDataReader dr = List.GetList(strSQL);

                    if (dr != null && dr.Read()) //数据库若不能连通则dr=nuLl
                    {
                        {
                            {
                                CpId.Text = dr["CpId"].ToString();
                                CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                                Shuliang.Text = dr["Shuliang"].ToString();
                                // Shuliang is copied to both a label and the Shuliangs text box,
                                // and CpId stays in a text box next to its looked-up name.
                                Shuliangs.Text = dr["Shuliang"].ToString();
                                Riqi.Text = DateTime.Parse(dr["Riqi"].ToString()).ToShortDateString();
                                CkId.Text = List.TypeCode("qp_crm_KuFang", dr["CkId"].ToString());
                                Beizhu.Text = dr["Beizhu"].ToString();
                                // Status 1 becomes 正常 and 2 becomes 撤消. Any other value is shown
                                // unchanged.
                                Zhuangtai.Text = dr["Zhuangtai"].ToString().Replace("1", "正常").Replace("2", "撤消");

                            }
                        }
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }

    }
}
