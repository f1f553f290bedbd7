/*
 * Records a delivery against one qp_crm_DingDanMx line, chosen by the query id. The first GET
 * shows that line's contract, product, quantity and planned date. Names are resolved through
 * TypeCodecrm, and the stored keys are kept in HtDd and CpId. Saving inserts a qp_crm_HeTongJF row
 * built from those keys plus the receiver and note. It then sets JfJL to '2' on the source line,
 * which MyHeTongMx_show displays as 已交付.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HeTong
{
    /// <summary>
    /// 交付记录
    /// </summary>
    public partial class MyHeTongMx_jilu : System.Web.UI.Page
    {
        private Db List = new Db();
        private BindDrowDownList list = null;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    string str = "select * from qp_crm_DingDanMx where id='" + List.GetFormatStr(Request.QueryString["id"]) + "'";
                    System.Data.SqlClient.SqlDataReader dr = List.GetList(str);
                    // Only the first matching row is used; with no match the fields stay empty.
                    if (dr != null && dr.Read())
                    {
                        HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                        HtDd.Text = dr["HtDd"].ToString();

                        CpName.Text = List.TypeCodecrm("Mingcheng", "qp_crm_ChangPin", dr["CpId"].ToString());
                        CpId.Text = dr["CpId"].ToString();
                        Shuliang.Text = dr["Shuliang"].ToString();
                        // An empty planned date makes DateTime.Parse throw, and the page fails to
                        // load.
                        ShijianJh.Text = System.DateTime.Parse(dr["ShijianJh"].ToString()).ToShortDateString();

                    }
                    if (dr != null)
                    {
                        dr.Close();
                    }

                    // Here the attributes are set after the row is loaded. It only touches
                    // attributes, so the order does not change what is shown.
                    BindAttribute();
                }
            }
        }
        public void BindAttribute()//加载时验证JS设置
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            CpName.Attributes.Add("readonly", "readonly");
            ShijianJh.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        protected void Button1_Click(object sender, System.EventArgs e)//保存按钮
        {
                    // NowTimes is the server's current date as short-date text. ShijianJh, HtDd
                    // and CpId are copied from the loaded line rather than chosen by the user.
                    string strAdd = "insert into qp_crm_HeTongJF (Username,Realname,NowTimes,HtDd,CpId,ShijianJh,Shuliang,Jieshouren,Beizhu) values ('" + List.GetFormatStr(Convert.ToString(Session["Username"])) + "','" + List.GetFormatStr(Convert.ToString(Session["Realname"])) + "','" + System.DateTime.Now.ToShortDateString() + "','" + List.GetFormatStr(HtDd.Text) + "','" + List.GetFormatStr(CpId.Text) + "','" + List.GetFormatStr(ShijianJh.Text) + "','" + List.GetFormatStr(Shuliang.Text) + "','" + List.GetFormatStr(Jieshouren.Text) + "','" + List.GetFormatStr(Beizhu.Text) + "')";
                    List.ExeSql(strAdd);


                    // This is a second, separate ExeSql call. If it fails or int.Parse throws on
                    // the id, the delivery row already exists while JfJL keeps its old value.
                    string strUpMx = "Update qp_crm_DingDanMx   Set  JfJL='2' where id='" + int.Parse(Request.QueryString["id"]) + "'";
                    List.ExeSql(strUpMx);

                    // CpName was set on the first load and comes back through view state, so the
                    // log entry names the product.
                    List.InsertLog("新增交付记录[" + CpName.Text + "]", "交付记录");

                    Response.Write("<script language=javascript>alert('提交成功！');window.close();</script>");
        }
    }
}
