/*
 * Shows one qp_crm_YinShuaPinLy record, chosen by the id query value, as labels on the first load
 * once a session user exists; Shuliang is also copied into the Shuliangs text box.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace mivetia.ShiChang.YinShuaPin
{
    public partial class ScHuodong_show : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    string sqlstr = "select * from qp_crm_YinShuaPinLy where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    SqlDataReader mylist;
                    mylist = List.GetList(sqlstr);
                    // A null reader or a missing row leaves every field empty; whenever the reader
                    // exists it is closed after use.
                    if (mylist != null)
                    {
                        if (mylist.Read() == true)
                        {
                            YinShuaID.Text = List.TypeCodecrm("Mingcheng", "qp_crm_YinShuaPin", mylist["YinShuaID"].ToString());

                            LingYong.Text = mylist["LingYong"].ToString();

                            // DateTime.Parse throws on an empty or unparseable Shijian. The
                            // Replace blanks the text only when the server culture's short date
                            // format renders the value exactly as 1900/1/1.
                            Shijian.Text = DateTime.Parse(mylist["Shijian"].ToString()).ToShortDateString().Replace("1900/1/1", "");

                            Shuliang.Text = mylist["Shuliang"].ToString();
                            Shuliangs.Text = mylist["Shuliang"].ToString();

                            Yongyu.Text = List.TbToLb(mylist["Yongyu"].ToString());

                        }

                    }
                    if (mylist != null)
                    {
                        mylist.Close();
                    }

                }
            }
        }
    }
}
