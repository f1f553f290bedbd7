/*
 * Inserts a qp_crm_KaiPiao row built from the form and marks the qp_crm_HuiKuanJL row it came
 * from. On the first GET, Page_Load reads that source row by the id query-string value to prefill
 * HtDd, HtDdName and Jine, and makes two boxes read-only. It also wires the client check to
 * Button1 and fills Leixing from qp_crm_DataFile. Button1_Click runs the insert, sets Fapiao to 2
 * on the source row, writes a log entry, then reloads the opener and closes the window. The id
 * query string must still be present on postback, because the update reads it again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.HTDD.KaiPiao
{
    public partial class AddKaiPiao : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Created in Page_Load from the shared Db instance, before the session check, so it exists
        /// whenever binding runs.
        /// </summary>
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
                    string strSQL = "select * from qp_crm_HuiKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                    SqlDataReader dr = List.GetList(strSQL);

                    if (dr != null && dr.Read()) //数据库若不能连通则dr=nuLl
                    {
                        {
                            {
                                HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                                HtDd.Text = dr["HtDd"].ToString();
                                Jine.Text = dr["Jine"].ToString();

                            }
                        }
                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }

                    BindAttribute();


                    string strSQLc = "select * from qp_crm_DataFile where type=19 and ifdel=0";
                    // Binds id as each item's value and Name as its text. The posted SelectedValue
                    // is what the insert stores in Leixing.
                    list.Bind_DropDownList_kong(Leixing, strSQLc, "id", "Name");


                }
            }
        }
        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            // Returning the result of chknull() lets the client cancel the postback when that
            // function returns false.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Username and Realname come from session, NowTimes is today's short date, and each
            // form value goes through GetFormatStr before being quoted.
            string strSQL = "insert into qp_crm_KaiPiao (Username,Realname,NowTimes,HtDd,Neirong,Leixing,Jine,Haoma,Riqi,Qici,JingShouren,Huikuan,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(Neirong.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(Haoma.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(Qici.Text) + "','" + List.GetFormatStr(JingShouren.Text) + "','" + List.GetFormatStr(Huikuan.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(strSQL);
            // int.Parse throws on a missing or non-numeric id, which stops the handler before the
            // log entry and the reply script.
            string strSQLa = "Update qp_crm_HuiKuanJL   Set  Fapiao='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(strSQLa);

            List.InsertLog("新增开票记录", "开票记录");

            // Reloads the window that opened this page so it shows the updated source row, then
            // closes this one.
            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");


                }
    }
}
