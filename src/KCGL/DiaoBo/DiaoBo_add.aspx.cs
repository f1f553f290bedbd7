/*
 * Records a product transfer between two warehouses. On the first load of a logged-in session it
 * fills both warehouse lists from qp_crm_KuFang and sets the date to today. On submit it reads the
 * product's stock row in the warehouse chosen in DcCkId from qp_crm_KuFangLB. It inserts a
 * qp_crm_DiaoBo row with Zhuangtai '1' only when that stock is at least the typed quantity, then
 * logs the action and returns to DiaoBo.aspx. Stock quantities themselves are not changed here.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace mivetia.KCGL.DiaoBo
{
    public class DiaoBo_add : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox CpName;
        protected TextBox Shuliang;
        protected TextBox Riqi;
        protected DropDownList DrCkId;
        protected DropDownList DcCkId;
        protected TextBox Beizhu;
        protected Button Button1;
        protected Button Button2;
        protected TextBox CpId;

        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            string strSql;
            string strSql2;

            // Built on every request, postbacks included, because list is not kept between
            // requests.
            list = new ixvetro.Public.BindDrowDownList(List);

            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                // Ending the response here stops the rest of the page lifecycle, so no click
                // handler runs without a session.
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                BindAttribute();
                strSql = "select * from qp_crm_KuFang";
                list.Bind_DropDownList_kong(DrCkId, strSql, "id", "Name");

                strSql2 = "select * from qp_crm_KuFang";
                list.Bind_DropDownList_kong(DcCkId, strSql2, "id", "Name");

                Riqi.Text = DateTime.Now.ToShortDateString();

            }
        }
        #endregion

        #region Bind页面属性
        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");
            // If chknull returns false, the browser cancels the submit and no postback happens.
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }
        #endregion

        #region 提交转处理页面
        protected void Button1_Click(object sender, EventArgs e)
        {
         
            string sql;
            string sql2;

            // Doubling single quotes keeps a quote in the value inside the SQL string literal.
            sql = "select Shuliang from qp_crm_KuFangLB where CpId='" + CpId.Text.Replace("'", "''") + "' and CkId='" + DcCkId.SelectedValue.Replace("'", "''") + "'";
            SqlDataReader sdr = List.GetList(sql);

            // No row means the product has no stock record in that warehouse, which leads to the
            // not-found alert.
            if (sdr != null && sdr.Read())
            {
                // An equal amount passes. For example, stock 10 with a request of 12 gives 10 <
                // 12, so an alert is shown and nothing is inserted; a request of 10 is inserted.
                // Non-numeric text in Shuliang makes decimal.Parse throw.
                if (decimal.Parse(sdr["Shuliang"].ToString()) < decimal.Parse(Shuliang.Text))
                {
                    Response.Write("<script language=javascript>alert('产品：[" + HttpUtility.JavaScriptStringEncode(CpName.Text) + "]在仓库：[" + HttpUtility.JavaScriptStringEncode(DcCkId.SelectedItem.Text) + "]剩余库存量为：[" + HttpUtility.JavaScriptStringEncode(sdr["Shuliang"].ToString()) + "]小于调出量：[" + HttpUtility.JavaScriptStringEncode(Shuliang.Text) + "]不能进行调拨！');</script>");
                }
                else
                {
                    // DrUser and DcUser start as '0' with empty names, and the creator comes from
                    // the session values.
                    sql2 = "insert into qp_crm_DiaoBo (CpId,Shuliang,Riqi,DrCkId,DcCkId,Beizhu,Zhuangtai,DrUser,DrName,DcUser,DcName,Username,Realname) values ('"+CpId.Text.Replace("'", "''")+"','"+List.GetFormatStr(Shuliang.Text)+"','"+Riqi.Text.Replace("'", "''")+"','"+List.GetFormatStr(DrCkId.SelectedValue)+"','"+List.GetFormatStr(DcCkId.SelectedValue)+"','"+List.GetFormatStr(Beizhu.Text)+"','1','0','','0','','"+List.GetFormatStr(Convert.ToString(Session["username"]))+"','"+List.GetFormatStr(Convert.ToString(Session["realname"]))+"')";

                    List.ExeSql(sql2);

                    List.InsertLog("新增库间调拨", "库间调拨");
                    Response.Write("<script language=javascript>alert('提交成功！');window.location.href='DiaoBo.aspx'</script>");
                }
            }
            else
            {
                Response.Write("<script language=javascript>alert('调出仓库中未找到该产品！');</script>");
            }

            // The reader is closed on both paths, after the insert if there was one.
            if (sdr != null)
            {
                sdr.Close();
            }

        }
        #endregion

        #region 返回
        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("DiaoBo.aspx");
        }
        #endregion

    }

}
