/*
 * Shows one row of qp_crm_HuiKuanJH, picked by the id query-string value, as read-only labels.
 * Page_Load first requires a username in session. Without it, the browser gets an alert and the
 * parent window is sent to the login page. On the first request the row is read through the Db
 * helper and its codes are turned into display text. The reader is closed whether or not a row was
 * found.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.HTDD.Jiankong
{
    public partial class HuiKuanJH_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();


        protected void Page_Load(object sender, EventArgs e)
        {
          
                if (Session["username"] == null)
                {
                    Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");//如果登陆超时，则从新登陆
                    Response.End();
                }
                else
                {

                    if (!this.Page.IsPostBack)
                    {
                        // The id is passed through GetFormatStr and quoted, so the lookup compares
                        // it as text. If no row matches, every label stays empty.
                        string strSQL = "select * from qp_crm_HuiKuanJH where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                        SqlDataReader dr = List.GetList(strSQL);

                        if (dr != null && dr.Read()) //数据库若不能连通则dr=nuLl
                        {
                            {
                                {
                                    // HtDdName shows the value TypeCodecrm returns for Zhuti,
                                    // qp_crm_HeTong and the HtDd key, while HtDd keeps the raw
                                    // key.
                                    HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                                    HtDd.Text = dr["HtDd"].ToString();
                                    // DateTime.Parse throws when the column is NULL, because
                                    // DBNull.ToString() gives an empty string.
                                    HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                                    Qici.Text = dr["Qici"].ToString();
                                    Jine.Text = dr["Jine"].ToString();
                                    WbBeizhu.Text = dr["WbBeizhu"].ToString();

                                    // Codes are replaced as substrings in order. No label contains
                                    // a digit, so a later Replace never alters an earlier result.
                                    // For example, 2 becomes 已回.
                                    Huikuan.Text = dr["Huikuan"].ToString().Replace("1", "未回").Replace("2", "已回").Replace("3", "不提醒").Replace("4", "意外终止");
                                    Beizhu.Text = dr["Beizhu"].ToString();
                                    Realname.Text = dr["Realname"].ToString();
                                    NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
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
