/*
 * Loads one purchase detail row, chosen by the "id" query string, into an edit form and saves the
 * edited values back to it. Page_Load first requires a session user and the "eeee2d" permission
 * code, otherwise it ends the response. On the first load it fills the form from the row.
 * Button1_Click then writes the form back with an UPDATE, adds a log entry and closes the window.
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
namespace mivetia.CGGL.CaiGou
{
    public partial class CaiGouMx_update : System.Web.UI.Page
    {
       
          /// <summary>
          /// Database helper shared by both handlers for reading, updating and logging.
          /// </summary>
          private ixvetro.Public.Db List = new ixvetro.Public.Db();
        private ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);

            // With no session user, the script sends the parent frame to the main page, and
            // Response.End stops any further page processing.
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!List.StrIFInStr("eeee2d", Session["perstr"].ToString()))  //查看页的修改按钮所需的权限
            {
                // Reached when the user's permission string lacks the code; the window closes.
                Response.Write("<script language=javascript>alert('使用者无权限！');window.close();</script>");
                Response.End();
            }
            else
            {

                // Fill only on first load, so a postback keeps the user's edits for Button1_Click
                // instead of reloading the stored values over them.
                if (!Page.IsPostBack)
                {
                    BindAttribute();
                    string Sql = "select * from qp_crm_CaiGouMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";

                    SqlDataReader srd = List.GetList(Sql);

                    // If no row matches the id, the fields stay empty.
                    if (srd != null && srd.Read())
                    {
                        CgName.Text = List.TypeCodecrm("Zhuti", "qp_crm_CaiGou", srd["CgId"].ToString());
                        CgId.Text = srd["CgId"].ToString();

                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", srd["CpId"].ToString());

                        CpId.Text = srd["CpId"].ToString();

                        ShijianJh.Text =Convert.ToDateTime( srd["ShijianJh"]).ToShortDateString();
                        Danjia.Text = srd["Danjia"].ToString();
                        Shuliang.Text = srd["Shuliang"].ToString();
                        Zhekou.Text = srd["Zhekou"].ToString();
                        Zongjia.Text = srd["Zongjia"].ToString();
                        Beizhu.Text = srd["Beizhu"].ToString();
                        JfJL.SelectedValue = srd["JfJL"].ToString();
                    }

                    // The reader is closed whether or not a row was read.
                    if (srd != null)
                    {
                        srd.Close();
                    }
                }

            }



        }
        //绑定属性
        public void BindAttribute()
        {
            CgName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");

            // chknull runs in the browser first; if it returns false, the postback is cancelled.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

        }
 

        protected void Button1_Click(object sender, EventArgs e)
        {

            // int.Parse throws if the id is missing or not numeric, and then no update is run.
            string Sql = "Update qp_crm_CaiGouMx   Set JfJL='" + List.GetFormatStr(JfJL.SelectedValue) + "',CgId='" + List.GetFormatStr(CgId.Text)
    + "',CpId='" + List.GetFormatStr(CpId.Text) + "',ShijianJh='" + List.GetFormatStr(ShijianJh.Text) + "',Danjia='" + List.GetFormatStr(Danjia.Text) + "',Shuliang='" + List.GetFormatStr(Shuliang.Text) + "',Zhekou='" + List.GetFormatStr(Zhekou.Text) + "',Zongjia='" + List.GetFormatStr(Zongjia.Text) + "',Beizhu='" + List.GetFormatStr(Beizhu.Text) + "'  where id='" + int.Parse(Request.QueryString["id"]) + "'";

            List.ExeSql(Sql);
            // The log entry uses the displayed product name.
            List.InsertLog("修改交付计划[" + CpName.Text + "]", "采购订单");
            Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }

    }
}
