/*
 * Shows one qp_crm_HuiKuanJL row, picked by the "id" query-string value, as read-only labels, but
 * only when the session holds a username. On the first request it reads the row once, turns its
 * codes into display text through the Db lookup helpers, and closes the reader.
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

namespace mivetia.HTDD.Jiankong
{
    public partial class HuiKuanJL_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            // With no username in the session, the script shows an alert and sends the parent
            // window to the entry page, and Response.End stops the request before any data access.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                // The record is loaded only on the first request, not on postbacks.
                if (!this.Page.IsPostBack)
                {
                    string strSql = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader Dr_List = List.GetList(strSql);
                    // If no row matches the id, every label keeps its markup default.
                    if (Dr_List != null && Dr_List.Read())
                    {
                        #region 读取订单,并赋值   赋值
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", Dr_List["HtDd"].ToString());
                        HtDd.Text = Dr_List["HtDd"].ToString();
                        // A NULL date column turns into an empty string, and DateTime.Parse throws
                        // on that, so the whole page depends on HuikuanRq and NowTimes being
                        // filled.
                        HuikuanRq.Text = DateTime.Parse(Dr_List["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.Text = Dr_List["Qici"].ToString();
                        Jine.Text = Dr_List["Jine"].ToString();
                        WbBeizhu.Text = Dr_List["WbBeizhu"].ToString();
                        // The chained Replace maps stored code "1" to 否, "2" to 是 and "3" to 无需开票.
                        // The replacement texts contain no digits, so a later Replace never
                        // rewrites an earlier result.
                        Fapiao.Text = Dr_List["Fapiao"].ToString().Replace("1","否").Replace("2", "是").Replace("3", "无需开票");                      
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", Dr_List["Fenlei"].ToString());
                        Fangshi.Text = List.TypeCode("qp_crm_DataFile", Dr_List["Fangshi"].ToString());
                        Beizhu.Text = Dr_List["Beizhu"].ToString();
                        Realname.Text = Dr_List["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(Dr_List["NowTimes"].ToString()).ToShortDateString();
                        #endregion
                    }
                    // The reader is closed whether or not a row was read.
                    if (Dr_List != null)
                    {
                        Dr_List.Close();
                    }
                }
            }
        }
    }
}
