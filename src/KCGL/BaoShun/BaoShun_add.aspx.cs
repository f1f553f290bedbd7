/*
 * Records a loss of stock for one product in one warehouse. It checks the warehouse's remaining
 * quantity first, then inserts the loss record, subtracts the quantity from stock, and passes the
 * new record's id to the ledger and log helpers. The warehouse list is limited to warehouses whose
 * KcUsername lists the signed-in user.
 */
using System;


namespace mivetia.KCGL.BaoShun
{
    public partial class BaoShun_add : System.Web.UI.Page
    {
        ixvetro.Public.Db List = new ixvetro.Public.Db();
        ixvetro.Public.BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new ixvetro.Public.BindDrowDownList(List);
            if (Session["username"] == null)//form other form forbid dirct access by url string
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else if (!Page.IsPostBack)//first initialization
            {
                BindAttribute();
                // The trailing comma in "username," means a name matches only when a comma follows
                // it in KcUsername.
                string sql = "select * from qp_crm_KuFang where (CHARINDEX('" + List.GetFormatStr(Convert.ToString(Session["username"])) + ",',KcUsername) > 0)";
                list.Bind_DropDownList_kong(CkId, sql, "id", "Name");
                // The default date uses the server culture's short date format.
                Riqi.Text = DateTime.Now.ToShortDateString();
            }
        }


        public void BindAttribute()
        {
            CpName.Attributes.Add("readonly", "readonly");
            Riqi.Attributes.Add("readonly", "readonly");

            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }


        /// <summary>
        /// A non-numeric quantity makes decimal.Parse throw before anything is written.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //insert
            string strSql = "select Shuliang from qp_crm_KuFangLB where CpId='" + List.GetFormatStr(CpId.Text) + "' and CkId='" + List.GetFormatStr(CkId.SelectedValue) + "'";
            System.Data.SqlClient.SqlDataReader dr = List.GetList(strSql);
            // No stock row for this product and warehouse means no loss can be recorded; the else
            // branch reports it.
            if (dr != null && dr.Read())
            {
                // For example, with stock 10 a loss of 12 is refused, while a loss of 10 is
                // accepted and leaves stock at 0.
                if (decimal.Parse(dr["Shuliang"].ToString()) < decimal.Parse(Shuliang.Text))
                {
                    Response.Write("<script language=javascript>alert('产品：[" + System.Web.HttpUtility.JavaScriptStringEncode(CpName.Text) + "]在仓库：[" + System.Web.HttpUtility.JavaScriptStringEncode(CkId.SelectedItem.Text) + "]剩余库存量为：[" + System.Web.HttpUtility.JavaScriptStringEncode(dr["Shuliang"].ToString()) + "]小于报损量：[" + System.Web.HttpUtility.JavaScriptStringEncode(Shuliang.Text) + "]不能进行报损！');</script>");
                }
                else
                {
                    string sql = "insert into qp_crm_BaoShun (CpId,Shuliang,Riqi,CkId,Zhuangtai,Beizhu,Username,Realname) values ('" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Riqi.Text) + "','" + List.GetFormatStr(CkId.SelectedValue) + "','1','" + List.GetFormatStr(Beizhu.Text) + "','" + List.GetFormatStr(Convert.ToString(Session["username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["realname"])) + "')";
                    List.ExeSql(sql);

                    //同时更新产品库存量  state 1在审批中不能修改
                    string sql2 = "Update qp_crm_KuFangLB  Set Shuliang=Shuliang-" + decimal.Parse(Shuliang.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + "  where CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and CpId='" + List.GetFormatStr(CpId.Text) + "'";
                    List.ExeSql(sql2);
                    //须放在 insert 后面  数据库中的Id 采用自动编号
                    string sqlid = "select top 1 id  from qp_crm_BaoShun where CpId='" + List.GetFormatStr(CpId.Text) + "' and CkId='" + List.GetFormatStr(CkId.SelectedValue) + "' and username='" + List.GetFormatStr(Convert.ToString(Session["username"])) + "' order by id desc";
                    System.Data.SqlClient.SqlDataReader qbdr = List.GetList(sqlid);
                    if (qbdr.Read())
                    {
                        List.Insertlsz("13", CkId.SelectedValue, CpId.Text, "0", Shuliang.Text, "/KCGL/BaoShun/BaoShun_lsz.aspx", qbdr["id"].ToString());
                    }
                    qbdr.Close();

                    List.InsertLog("新增报损单", "报损单");
                    Response.Write("<script language=javascript>alert('提交成功！');window.location.href='BaoShun.aspx'</script>");
                }
            }
            else
            {
                Response.Write("<script language=javascript>alert('报损仓库中未找到该产品！');</script>");
            }
            // The stock reader is closed here so it is released in every branch, including the
            // refused and not-found cases.
            if (dr != null) { dr.Close(); }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("BaoShun.aspx");
        }
    }
}
