/*
 * Sets the same Shuliang in qp_crm_KuFangLB for one warehouse, taken from query string id, and for
 * each product id listed in ChangpingId. Page_Load shows the warehouse name through TypeCode and
 * sets client attributes. Button1_Click keeps only the integer parts of the list and confirms them
 * against qp_crm_ChangPin. It then updates or inserts one stock row per product, records each
 * through Insertlsz, and logs the whole action once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace mivetia.KCGL.Chishihua
{
    public partial class ChushiDr : System.Web.UI.Page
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
                if (!IsPostBack)
                {
                    // Query string id must be present, or ToString throws.
                    CkName.Text = List.TypeCode("qp_crm_KuFang", Request.QueryString["id"].ToString());
                    BindAttribute();
                   
                }
            }
        }
        /// <summary>
        /// 设置页面属性
        /// </summary>

        public void BindAttribute()
        {
            Changping.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
            Button2.Attributes["onclick"] = "javascript:return showwait();";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string ids = string.Empty;
            // Non-integer parts are dropped, e.g. "4,x,9" gives "4,9,". The "0" appended below
            // closes the IN list as "4,9,0", and an empty list becomes "in (0)".
            foreach (string part in ChangpingId.Text.Split(','))
            {
                int cpid;
                if (int.TryParse(part, out cpid))
                {
                    ids = ids + cpid + ",";
                }
            }
            string ckid = List.GetFormatStr(Request.QueryString["id"].ToString());
            string shuliang = List.GetFormatStr(Shuliang.Text);
            String ConSql = "select id from qp_crm_ChangPin where ID in ("+ids+"0)";
            SqlDataReader Shuju = List.GetList(ConSql);
            // Only product ids that exist in qp_crm_ChangPin are processed.
            while (Shuju != null && Shuju.Read())
            {
                string SQLa = "select id from qp_crm_KuFangLB where CpId='" + Shuju["id"].ToString() + "' and CkId='" + ckid + "'";
                SqlDataReader read = List.GetList(SQLa);
                if (read.Read())
                {
                    // An existing row's Shuliang is overwritten with the entered value, not added
                    // to.
                    String sql = "Update qp_crm_KuFangLB   " + "Set Shuliang='" + shuliang + "' where id='" + read["id"].ToString() + "'";
                    List.ExeSql(sql);

                }
                else
                {
                    String sql = "insert into qp_crm_KuFangLB (CpId,Shuliang,CkId) values ('"+Shuju["id"].ToString()+ "','" + shuliang + "','" + ckid + "')";
                    List.ExeSql(sql);
                }
                // The inner reader is closed on each pass before the next product is handled.
                read.Close();

                // Insertlsz receives the raw Shuliang.Text rather than the formatted copy used in
                // the statements.
                List.Insertlsz("1", Request.QueryString["id"].ToString(), Shuju["id"].ToString(), Shuliang.Text, "0", "#", "0");
            }
            if (Shuju != null)
            {
                Shuju.Close();
            }

            List.InsertLog("库存初始化", "库存初始化");
            Response.Write("<script language=javascript>alert('提交成功！');window.location.href='Chushi.aspx'</script>");
        }

     

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("Chushi.aspx");
        }
    }
}
