/*
 * Records a stock-overflow (报溢) entry and adds its quantity to the stock of the chosen warehouse.
 * The first load fills the warehouse list with only those warehouses whose KcUsername contains the
 * current user name followed by a comma. On submit, the entry is inserted into qp_crm_BaoYi with
 * Zhuangtai '1'. The matching qp_crm_KuFangLB row is then increased, or created if missing.
 * Finally, the newest entry for this product, warehouse and user is read back so its id can be
 * passed to Insertlsz before logging. These steps run in order with no transaction joining them.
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
namespace mivetia.KCGL.BaoYi
{
    public class BaoYi_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CpName;
        protected TextBox Shuliang;
        protected TextBox Riqi;
        protected DropDownList CkId;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CpId;

        Db List = new Db();
        BindDrowDownList list = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);//实例化一个下拉操作类
            string sqlstr;
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
                return;
            }
            #region 第一次页面加载时的选项

            if (!Page.IsPostBack)
            {
                BindAttribute();//绑定对应客户端属性  必需先绑定,不然js会失效

                // The check searches for the user name plus a comma. For the user "li" and
                // KcUsername "wang,li,", CHARINDEX returns 6, so that warehouse is listed. A
                // result of 0 leaves it out.
                sqlstr = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                list.Bind_DropDownList_kong(CkId, sqlstr, "id", "Name");//绑定库房搜索

                // The date defaults to today in short format. Because the box is read-only on the
                // client, this is normally the value submitted.
                Riqi.Text = System.DateTime.Now.ToShortDateString();
            }
            #endregion
        }

        /// <summary>
        /// 绑定对应客户端属性
        /// </summary>
        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sqlstr, sqlstr1;
            SqlDataReader dr;

            // The stock change below uses the same CpId, CkId and Shuliang values as this insert,
            // so the entry and the stock stay in step.
            sqlstr = "insert into qp_crm_BaoYi (CpId,Shuliang,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
            List.ExeSql(sqlstr);

            //加库存
            {
                // If a stock row already exists for this warehouse and product, its quantity is
                // increased. Otherwise a new row starts at the entered quantity.
                sqlstr1 = "select Shuliang from qp_crm_KuFangLB where CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
                dr = List.GetList(sqlstr1);
                if (dr.Read())
                {
                    string sqlstr2;
                    // The quantity is added as a quoted literal. If the column is numeric, an
                    // existing 10 plus an entered "5" becomes 15.
                    sqlstr2 = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang+'" + List.GetFormatStr(Shuliang.Text) + "'  where CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
                    List.ExeSql(sqlstr2);
                }
                else
                {
                    string sqlstr2;
                    sqlstr2 = "insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values ('" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "')";
                    List.ExeSql(sqlstr2);
                }
                // The reader is closed before dr is reused for the id lookup below.
                dr.Close();
            }
            //取id
            sqlstr = "select top 1 id  from qp_crm_BaoYi where CpId='" + List.GetFormatStr(CpId.Text) + "' and CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' order by id desc";
            dr = List.GetList(sqlstr);
            if (dr.Read())
            {
                // The call receives the page path BaoYi_lsz.aspx and the new entry's id. It
                // happens only if the lookup returned a row.
                List.Insertlsz("14", CkId.SelectedValue, CpId.Text, Shuliang.Text, "0", "/KCGL/BaoYi/BaoYi_lsz.aspx", dr["id"].ToString());
            }
            dr.Close();

            List.InsertLog("新增报溢单", "报溢单");//调用插入系统日志方法
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoYi.aspx'</script>");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving. The client script showwait() runs first, because
            // it is attached to this button.
            Response.Redirect("BaoYi.aspx");
        }
    }
}
