using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ixvetro.Public;

namespace mivetia.HTDD.HuiKuanJL
{
    /// <summary>
    /// 按回款计划回款（回款计划列表、合同页的“回款”）：新增回款记录，并把该回款计划记为已回款。
    /// </summary>
    public partial class AddHuiKuanJL : System.Web.UI.Page
    {
        Db List = new Db();
        BindDrowDownList list = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            list = new BindDrowDownList(List);
            if (Session["username"] == null)
            {
                Response.Write("<script language=javascript>alert('登陆超时！');window.parent.location = '/main_d.aspx'</script>");
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    using (SqlConnection conn = (SqlConnection)List.GetConnection())
                    {
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("select * from qp_crm_HuiKuanJH where id=@id", conn);
                        cmd.Parameters.AddWithValue("@id", ToInt(Request.QueryString["id"]));
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                HtDdName.Text = List.TypeCodecrm("Zhuti", "qp_crm_HeTong", dr["HtDd"].ToString());
                                HtDd.Text = dr["HtDd"].ToString();
                                HuikuanRq.Text = DateTime.Parse(dr["HuikuanRq"].ToString()).ToShortDateString();
                                if (Qici.Items.FindByValue(dr["Qici"].ToString()) != null)
                                    Qici.SelectedValue = dr["Qici"].ToString();
                                Jine.Text = dr["Jine"].ToString();
                                WbBeizhu.Text = dr["WbBeizhu"].ToString();
                            }
                        }
                    }
                    //付款方式
                    list.Bind_DropDownList_kong(Fangshi, "select * from qp_crm_DataFile where type=31 and ifdel=0", "id", "Name");
                    //付款分类
                    list.Bind_DropDownList_kong(Fenlei, "select * from qp_crm_DataFile where type=18 and ifdel=0", "id", "Name");
                    BindAttribute();
                }
            }
        }

        public void BindAttribute()
        {
            HtDdName.Attributes.Add("readonly", "readonly");
            HuikuanRq.Attributes.Add("readonly", "readonly");
            Button1.Attributes["onclick"] = "javascript:return chknull();";
        }

        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        private static decimal ToDecimal(string value)
        {
            decimal number;
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            return number;
        }

        private static object ToDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date : new DateTime(1900, 1, 1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = (SqlConnection)List.GetConnection())
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("insert into qp_crm_HuiKuanJL (Username,Realname,NowTimes,HtDd,HuikuanRq,Qici,Jine,WbBeizhu,Fapiao,Fangshi,Fenlei,Beizhu)"
                    + " values (@Username,@Realname,@NowTimes,@HtDd,@HuikuanRq,@Qici,@Jine,@WbBeizhu,@Fapiao,@Fangshi,@Fenlei,@Beizhu)", conn);
                cmd.Parameters.AddWithValue("@Username", Session["username"].ToString());
                cmd.Parameters.AddWithValue("@Realname", Session["realname"].ToString());
                cmd.Parameters.AddWithValue("@NowTimes", DateTime.Today);
                cmd.Parameters.AddWithValue("@HtDd", ToInt(HtDd.Text));
                cmd.Parameters.AddWithValue("@HuikuanRq", ToDate(HuikuanRq.Text));
                cmd.Parameters.AddWithValue("@Qici", Qici.SelectedValue);
                cmd.Parameters.AddWithValue("@Jine", ToDecimal(Jine.Text));
                cmd.Parameters.AddWithValue("@WbBeizhu", WbBeizhu.Text);
                cmd.Parameters.AddWithValue("@Fapiao", ToInt(Fapiao.SelectedValue));
                cmd.Parameters.AddWithValue("@Fangshi", ToInt(Fangshi.SelectedValue));
                cmd.Parameters.AddWithValue("@Fenlei", ToInt(Fenlei.SelectedValue));
                cmd.Parameters.AddWithValue("@Beizhu", Beizhu.Text);
                cmd.ExecuteNonQuery();

                SqlCommand jh = new SqlCommand("update qp_crm_HuiKuanJH set Huikuan=2 where id=@id", conn);
                jh.Parameters.AddWithValue("@id", ToInt(Request.QueryString["id"]));
                jh.ExecuteNonQuery();
            }
            List.InsertLog("新增回款记录", "合同/订单");
            Response.Write("<script language=javascript>alert('提交成功！');if (window.opener) window.opener.location.reload();window.close();</script>");
        }
    }
}
