/*
 * Shows one qp_crm_TouSu record by query-string id in read-only labels, on first load only. Stored
 * ids for customer and category are passed to TypeCode with their table names. Free text is
 * HTML-encoded or passed through TbToLb. Single-digit codes for Chengdu and Jieguo become words.
 * The elapsed time between Shijian and JieshuSj is shown, or a fixed text when no end time is set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KHFW.TouSu
{
    public partial class TouSu_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();

        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 公用部分
            list = new ixvetro.Public.BindDrowDownList(List);

            string strSql;
            SqlDataReader sdr;


            // Response.End stops the request, so no query runs without a session.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                
                if (!this.Page.IsPostBack)
                {

                    #region 显示数据

                    strSql = "select * from qp_crm_TouSu where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    sdr = List.GetList(strSql);
                    if (sdr != null && sdr.Read())
                    {
                        KhName.Text = List.TypeCode("qp_crm_Customer", sdr["KhId"].ToString());
                        Fenlei.Text = List.TypeCode("qp_crm_DataFile", sdr["Fenlei"].ToString());

                        // The raw customer id is also kept in a TextBox.
                        KhId.Text = sdr["KhId"].ToString();
                        Zhuti.Text= HttpUtility.HtmlEncode(sdr["Zhuti"].ToString());
                        Jiedai.Text = HttpUtility.HtmlEncode(sdr["Jiedai"].ToString()); 
                        Miaoshu.Text= HttpUtility.HtmlEncode(sdr["Miaoshu"].ToString());
                        Toushuren.Text= HttpUtility.HtmlEncode(sdr["Toushuren"].ToString());
                        // Each Replace acts on every matching digit; replacing 3 first, then 2,
                        // then 1 is safe because the inserted words contain no digits, so a value
                        // of 2 yields only the second word.
                        Chengdu.Text = sdr["Chengdu"].ToString().Replace("3", "非常紧急").Replace("2", "紧急").Replace("1", "普通");
           
                        Guocheng.Text = List.TbToLb(sdr["Guocheng"].ToString());
                        Jieguo.Text = sdr["Jieguo"].ToString().Replace("3", "处理完成").Replace("2", "处理中").Replace("1", "未处理");
                        Fankui.Text = List.TbToLb(sdr["Fankui"].ToString());
                        Huifang.Text = List.TbToLb(sdr["Huifang"].ToString());
                        Beizhu.Text = List.TbToLb(sdr["Beizhu"].ToString());
                        Shijian.Text= sdr["Shijian"].ToString();

                        // The comparison is on text, so it matches only when the server culture
                        // formats that date exactly as shown.
                        JieshuSj.Text = sdr["JieshuSj"].ToString().Replace("1900/1/1 0:00:00", "未完成");

                        if (sdr["JieshuSj"].ToString() != "1900/1/1 0:00:00")
                        { 
                            // For example, an end 90 minutes after the start gives TotalSeconds
                            // 5400, which ShowDateTime formats.
                            TimeSpan dSec = DateTime.Parse(sdr["JieshuSj"].ToString()) - DateTime.Parse(sdr["Shijian"].ToString());
                            Yongshi.Text = List.ShowDateTime(dSec.TotalSeconds);
                        }
                        else
                        { 
                            Yongshi.Text = "未完成";   
                        }


                    }

                    // Closed on every first-load path, whether or not a row was found.
                    if (sdr != null)
                    {
                        sdr.Close();
                    }
                    #endregion
                }
            }
            #endregion
        }
    }
}
