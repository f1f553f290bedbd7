/*
 * Read-only view of one payment record from qp_crm_FuKuanJL, chosen by the id query value. After
 * the session check, the first load reads that row and fills the labels, turning the order id and
 * the code columns into display text through Db lookups. Postbacks change nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using ixvetro.Public;
namespace mivetia.CGGL.FuKuanJL
{
    public partial class FuKuanJL_show : System.Web.UI.Page
    {
        Db List = new Db();
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ends the request, so the record is never read without a session.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string sql = "select * from qp_crm_FuKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader dr;
                    dr = List.GetList(sql);
                    // If no row matches, every label keeps its markup default and the reader is
                    // only closed.
                    if (dr != null && dr.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", dr["CgId"].ToString());
                        CgId.Text = dr["CgId"].ToString();
                        // DateTime.Parse throws if the column is empty or not a date, and the
                        // output uses the server's short date format.
                        HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                        Qici.Text = dr["Qici"].ToString();
                        Jine.Text = dr["Jine"].ToString();
                        WbBeizhu.Text = dr["WbBeizhu"].ToString();
                        // Codes 1, 2 and 3 become the three display words in that order. The words
                        // contain no digits, so later Replace calls leave earlier output alone.
                        this.Fapiao.Text = dr["Fapiao"].ToString().Replace("1", "否").Replace("2", "是").Replace("3", "无需开票");


                        // Fenlei and Fangshi both hold ids into qp_crm_DataFile, and TypeCode
                        // resolves each to display text.
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", dr["Fenlei"].ToString());
                        Fangshi.Text = List.TypeCode("qp_crm_DataFile", dr["Fangshi"].ToString());
                        Beizhu.Text = dr["Beizhu"].ToString();
                        Realname.Text = dr["Realname"].ToString();
                        NowTimes.Text = DateTime.Parse(dr["NowTimes"].ToString()).ToShortDateString();
                    }
                    // Closed outside the Read branch, so the reader is released whether or not a
                    // row was found.
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
        }
    }
}
