/*
 * Creates a qp_crm_Pandian record for a warehouse the logged-in user may use. On first load the
 * warehouse dropdown is filled from qp_crm_KuFang rows whose KcUsername contains the username
 * followed by a comma, and the date box is set to today and made read-only. Button1 inserts a
 * record with Zhuangtai 1 and then looks up the newest matching id to redirect to PandianMx.aspx.
 * Button3 performs the same insert and returns to the list with an alert, and Button2 goes back
 * without saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KCGL.Pandian
{
    public partial class Pandian_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        /// <summary>
        /// Null until Page_Load builds it from List on each request.
        /// </summary>
        ixvetro.Public.BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 公用部分
            // Built before the session check, so it exists on every request, postbacks included.
            list = new ixvetro.Public.BindDrowDownList(List);


            string strSql;


            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    
                    BindAttribute();//文本框属性设置
                    #region 绑定下拉列表

                    // CHARINDEX looks for the username plus a comma, so user li matches KcUsername
                    // wang,li, at position 6 (greater than 0).
                    strSql = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"]))+ ",',KcUsername) > 0)";
                    // Binds id as each item's value and Name as its text.
                    list.Bind_DropDownList_kong(CkId, strSql, "id", "Name");

                    #endregion

                    // ToShortDateString formats with the server's current culture, and this text
                    // is inserted as Riqi.
                    Riqi.Text = DateTime.Now.ToShortDateString();
                }
            }
            #endregion
        }

        /// <summary>
        /// 文本框属性设置
        /// </summary>
        public void BindAttribute()
        {
            // The rendered readonly attribute stops typing in the browser, but the value still
            // posts back.
            Riqi.Attributes.Add("readonly", "readonly");

            // chknull returning false cancels the postback, so Button1_Click never runs.
            Button1.Attributes["onclick"] = "javascript:return chknull();";

            Button2.Attributes["onclick"] = "javascript:return showwait();";
        
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string strSql;
            // Zhuangtai is written as '1'; the lookup below filters on that value to find this
            // record.
            strSql = "insert into qp_crm_Pandian (Biaoti,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(Biaoti.Text) + "','" + Riqi.Text.Replace("'", "''") + "','" + CkId.SelectedValue.Replace("'", "''") + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(strSql);

           

            // Takes the highest id with the same warehouse, state 1 and user, treating it as the
            // row just inserted; this relies on ids increasing with each insert.
            strSql = "select top 1 id  from qp_crm_Pandian where CkId='" + CkId.SelectedValue.Replace("'", "''") + "' and Zhuangtai=1 and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' order by id desc";
            SqlDataReader sdr = List.GetList(strSql);
            string newId = null;
            // With no row, newId stays null, no log is written and the user stays on this page.
            if (sdr.Read())
            {
                newId = sdr["id"].ToString();
            }
            sdr.Close();
            if (newId != null)
            {
                List.InsertLog("新增库存盘点", "库存盘点");
                Response.Redirect("PandianMx.aspx?id=" + newId + "");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Pandian.aspx");
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            string strSql;

            // Same insert as Button1, but no id lookup; the user returns to the list instead of
            // the detail page.
            strSql = "insert into qp_crm_Pandian (Biaoti,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(Biaoti.Text) + "','" + Riqi.Text.Replace("'", "''") + "','" + CkId.SelectedValue.Replace("'", "''") + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(strSql);

            List.InsertLog("新增库存盘点", "库存盘点");
            // The script runs in the browser after the response loads, showing the alert before
            // navigation.
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Pandian.aspx'</script>");
        }
    }
}
