/*
 * Adds a qp_crm_Fapiao record for the qp_crm_FuKuanJL row named by the id query-string value. On
 * the first GET, that row prefills CgId, its display name, the date, Qici and Jine. Leixing is
 * filled from qp_crm_DataFile rows with type 19 and ifdel 0. On submit, the new record is
 * inserted, the source row's Fapiao column is set to 2, a log entry is added, and the opener page
 * is reloaded before the window closes.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ixvetro.Public;

namespace mivetia.CGGL.Fapiao
{
    public partial class AddFapiao : System.Web.UI.Page
    {
          private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {

                if (!Page.IsPostBack)
                {
                    string SqlCg = "select * from qp_crm_FuKuanJL where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                    SqlDataReader srd = List.GetList(SqlCg);

                    if (srd != null && srd.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", srd["CgId"].ToString());
                        CgId.Text = srd["CgId"].ToString();

                        // The date box takes the source row's HuikuanRq column, cut to a short
                        // date string, and is then made readonly.
                        Riqi.Text =Convert.ToDateTime( srd["HuikuanRq"]).ToShortDateString();
                        Qici.SelectedValue = srd["Qici"].ToString();
                        Jine.Text = srd["Jine"].ToString();
                    }

                    if (srd != null)
                    {
                        srd.Close();
                    } 

                    BindAttribute();

                    string Sql = "select * from qp_crm_DataFile where type=19 and ifdel=0";//发票类型
                    list.Bind_DropDownList_kong(Leixing, Sql, "id", "Name");
                }
            }
        }
        //绑定属性
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");

            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }
 

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Username and Realname come from the session, and NowTimes is the server's current
            // date as a short date string with no time part. Qici.Text on a DropDownList gives its
            // selected value.
            string Sql = "insert into qp_crm_Fapiao (Username,Realname,NowTimes,CgId,Neirong,Leixing,Jine,Haoma,Riqi,Qici,JingShouren,Huikuan,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(CgId.Text) + "','" + List.GetFormatStr(Neirong.Text) + "','" + List.GetFormatStr(Leixing.SelectedValue) + "','" + List.GetFormatStr(Jine.Text) + "','" + List.GetFormatStr(Haoma.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(Qici.Text) + "','" + List.GetFormatStr(JingShouren.Text) + "','" + List.GetFormatStr(Huikuan.SelectedValue) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
            List.ExeSql(Sql);


            // This runs after the insert, so a non-numeric id makes int.Parse throw after the
            // invoice row already exists and leaves Fapiao unchanged.
            string Sqlfankuan = "Update qp_crm_FuKuanJL   Set  Fapiao='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
            List.ExeSql(Sqlfankuan);

            List.InsertLog("新增付款发票", "付款发票");

            Response.Write("<script language=javascript>alert('提交成功！');window.opener.location.reload();window.close();</script>");
        }
    }
}
